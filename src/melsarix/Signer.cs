/*
 * Signs XML documents with a certificate and its encrypted PEM private key, and can also bundle
 * that pair into a .pfx file. The constructor builds a dependency-injection container and takes
 * the cryptography service from it. Podpisz awaits that service's warm-up, loads the certificate
 * with its key, passes both to SignatureService.Sign and then disposes the certificate. Dispose
 * releases the container.
 */
using KSeF.Client.Api.Services;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.DI;
using Microsoft.Extensions.DependencyInjection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml;

namespace lanneNia.melsarix
{
    public class Signer : IDisposable
    {
        private readonly ICryptographyService cryptographyService;
        private readonly ServiceProvider? serviceProvider;
        /// <summary>
        /// Swaps the extension, so "certs/a.crt" gives "certs/a.key"; a missing file throws
        /// IOException before any certificate loading starts.
        /// </summary>
        private static string keyPath(string crtPath)
        {
            var p = Path.ChangeExtension(crtPath, ".key");   // key_pl.crt → key_pl.key
            if (!File.Exists(p))
                throw new IOException("Nie znaleziono pliku klucza dla certyfikatu.\n" + crtPath + ".");
            return p;
        }
        public async Task<XmlDocument> Podpisz(XmlDocument xml, string crtPath, string pass, CancellationToken cancellationToken)
        {
            // rozgrzewa pamięć podręczną listy certyfikatów MF
            await cryptographyService.WarmupAsync(cancellationToken);

            // The key path here always comes from crtPath, never from a caller.
            var cert = LoadCert(crtPath, keyPath(crtPath), pass);

            try
            {
                return SignatureService.Sign(xml, cert);
            }
            finally
            {
                // Runs whether Sign returns or throws, so the private key is released in both
                // cases.
                cert?.Dispose();
            }
        }
        public static string CreatePfx(string crtPath, string pass)
        {
            // ① crt + key (PEM-enc.) → X509Certificate2 (trzyma klucz prywatny)
            using var certWithKey = X509Certificate2
               .CreateFromEncryptedPemFile(crtPath, pass, keyPath(crtPath));

            // ② PKCS#12 + klucz
            byte[] pfxBytes = certWithKey.Export(X509ContentType.Pfx, pass);

            // ③ plik .pfx
            var pfxPath = Path.ChangeExtension(crtPath, ".pfx");

            // An existing .pfx is never overwritten; the caller must remove it first.
            if (File.Exists(pfxPath))
                throw new IOException("Plik  " + pfxPath + " już istnieje.");
            File.WriteAllBytes(pfxPath, pfxBytes);

            return pfxPath;
        }
        public static X509Certificate2 LoadCert(string crtPath, string keyPath, string pass)
        {
            using var certWithKey = X509Certificate2
                       .CreateFromEncryptedPemFile(crtPath, pass, keyPath);

            byte[] pfxBytes = certWithKey.Export(X509ContentType.Pfx, pass);

            // Re-importing the exported PKCS#12 bytes returns a certificate with exportable key
            // storage, independent of the PEM-built instance that the using disposes on return.
            return X509CertificateLoader.LoadPkcs12(
                pfxBytes,
                pass,
                X509KeyStorageFlags.Exportable, null);
        }
        public async Task<XmlDocument> PodpiszPlik(string xmlPath, string crtPath, string keyPath, string pass, string signedXmlPath = null)
        {
            // Whitespace is kept exactly as loaded, because changing it would alter the signed
            // content.
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.Load(xmlPath);
            var signed = await Podpisz(xml, crtPath, pass, CancellationToken.None);
            if (signedXmlPath != null)
                signed.Save(signedXmlPath);
            return signed;
        }

        public Signer()
        {

            var services = new ServiceCollection();
            // NonBlocking lets construction return early; Podpisz awaits warm-up before each
            // signature.
            services.AddCryptographyClient(CryptographyServiceWarmupMode.NonBlocking);
            serviceProvider = services.BuildServiceProvider();
            cryptographyService = serviceProvider.GetRequiredService<ICryptographyService>();
        }
        public void Dispose()
        {
            // Services resolved from the provider, including cryptographyService, should not be
            // used afterwards.
            serviceProvider?.Dispose();
        }
    }
}
