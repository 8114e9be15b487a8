/*
 * Binds one profile to the KSeF API: every read passes the profile's access token, or null when it
 * has none, to API.ksefClient. Limits are converted by serializing the client's response to JSON
 * and deserializing it as apiRateLimitsJson, so only properties whose JSON names match carry over.
 */
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.Core.Models.Permissions;
using Newtonsoft.Json;

namespace lanneNia.melsarix
{
    /// <summary>
    /// Połączenie profilu z KSEF: klient API i odczyty wykonywane tokenem dostępu profilu.
    /// </summary>
    public class KsefClientAdapter(TProfil profil)
    {
        public event EventHandler Changed;

        /// <summary>
        /// Every assignment raises Changed, even when the value is unchanged; Disconnect only
        /// clears this flag.
        /// </summary>
        public bool Polaczony { get; set { field = value; Changed?.Invoke(this, EventArgs.Empty); } }

        public ksefApi API { get; } = new();

        public void Disconnect() => Polaczony = false;

        public Task<List<Permission>> ReadPermissionsAsync() => API.ksefClient.GetPermissionsAsync(profil.accessToken?.Token);

        /// <summary>
        /// Limity KSEF w kategoriach apiRateLimitsJson.
        /// </summary>
        public async Task<apiRateLimitsJson> ReadLimitsAsync() =>
            JsonConvert.DeserializeObject<apiRateLimitsJson>(JsonConvert.SerializeObject(await API.ksefClient.GetRateLimitsAsync(profil.accessToken?.Token)));

        public Task<InvoiceMetadataResponse> ReadInvoiceMetadataAsync(DateTime from, int pageSize) => API.ksefClient.QueryInvoiceMetadataAsync(from, pageSize, profil.accessToken?.Token);
    }
}
