/*
 * Checks Polish tax numbers and KSeF invoice numbers by their check digits, and fetches company
 * data from the VAT White List service; the three methods share no state.
 */
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace LanneNia.IO
{
    /// <summary>
    /// Reguły i usługi Ministerstwa Finansów: NIP, numer KSeF i Biała Lista VAT.
    /// </summary>
    public class MF
    {
        /// <summary>
        /// Result of SprawdzBialaListeVAT; the strings start empty so callers never see null, and
        /// OK stays false unless the lookup completes.
        /// </summary>
        public class resultBL
        {
            public bool OK { get; set; }
            public string Firma { get; set; } = "";
            public string Adres1 { get; set; } = "";
            public string Adres2 { get; set; } = "";
            public string Konto { get; set; } = "";
        }

        /// <summary>
        /// 10 cyfr; suma cyfr z wagami 6 5 7 2 3 4 5 6 7 modulo 11 to ostatnia cyfra.
        /// </summary>
        public bool WalidacjaNIP(string nip)
        {
            if (nip == null || nip.Length != 10 || !nip.All(char.IsDigit)) return false;
            int[] wagi = [6, 5, 7, 2, 3, 4, 5, 6, 7];
            int suma = 0;
            for (int i = 0; i < wagi.Length; i++) suma += wagi[i] * (nip[i] - '0');
            // Example 1234563218: 6·1+5·2+7·3+2·4+3·5+4·6+5·3+6·2+7·1 = 118, and 118 % 11 = 8,
            // which equals the last digit, so the result is true; a remainder of 10 never matches
            // a digit.
            return suma % 11 == nip[9] - '0';
        }

        /// <summary>
        /// NIP-RRRRMMDD-12 cyfr szesnastkowych-suma kontrolna: CRC-8 (wielomian 0x07) pierwszych 32 znaków.
        /// </summary>
        public bool WalidacjaNumeruKSEF(string numer)
        {
            // The pattern fixes 32 characters before the last dash and demands uppercase hex, so
            // lowercase numbers fail.
            if (numer == null || !System.Text.RegularExpressions.Regex.IsMatch(numer, @"^\d{10}-\d{8}-[0-9A-F]{12}-[0-9A-F]{2}$")) return false;
            byte crc = 0;
            foreach (char c in numer.Substring(0, 32))
            {
                crc ^= (byte)c;
                // CRC-8 over the low byte of each character, starting from 0 and shifting the most
                // significant bit first.
                for (int bit = 0; bit < 8; bit++) crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            // Substring(33) skips the dash at index 32; X2 gives two uppercase digits, matching
            // the pattern.
            return numer.Substring(33) == crc.ToString("X2");
        }

        /// <summary>
        /// Dane firmy z Białej Listy VAT (adres usługi w BIALA_LISTA_URL); każdy problem daje OK == false.
        /// </summary>
        public async Task<resultBL> SprawdzBialaListeVAT(string nip)
        {
            var res = new resultBL();
            try
            {
                string serwer = Environment.GetEnvironmentVariable("BIALA_LISTA_URL") is { Length: > 0 } url ? url : "https://wl-api.mf.gov.pl";
                using var http = new HttpClient();
                var json = JObject.Parse(await http.GetStringAsync($"{serwer.TrimEnd('/')}/api/search/nip/{nip}?date={DateTime.Today:yyyy-MM-dd}"));
                // A missing subject returns with OK false and nothing logged.
                if (json["result"]?["subject"] is not JObject firma) return res;
                string adres = (string?)firma["workingAddress"] ?? (string?)firma["residenceAddress"] ?? "";
                int przecinek = adres.LastIndexOf(", ");
                res.Firma = (string?)firma["name"] ?? "";
                // Splits at the last ", ": "A, B, C" gives Adres1 "A, B" and Adres2 "C"; with no
                // separator, the whole text goes to Adres1.
                res.Adres1 = przecinek < 0 ? adres : adres.Substring(0, przecinek);
                res.Adres2 = przecinek < 0 ? "" : adres.Substring(przecinek + 2);
                res.Konto = (string?)firma["accountNumbers"]?.FirstOrDefault() ?? "";
                res.OK = true;
            }
            catch (Exception ex) { Const.Loguj(Const.Slowa("Biała Lista VAT:", nip, ex.Message)); }
            return res;
        }
    }
}
