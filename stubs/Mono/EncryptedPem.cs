// Stand-in for X509Certificate2.CreateFromEncryptedPemFile, which newer .NET has and Mono lacks:
// BouncyCastle decrypts the PKCS#8 key, and certificate and key are loaded through PKCS#12.
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.IO.Pem;
using Org.BouncyCastle.X509;

namespace System.Security.Cryptography.X509Certificates
{
    public static class EncryptedPemCertificate
    {
        extension(X509Certificate2)
        {
            public static X509Certificate2 CreateFromEncryptedPemFile(string certPemFilePath, ReadOnlySpan<char> password, string keyPemFilePath = null)
            {
                var secret = password.ToArray();
                var certificate = new X509CertificateParser().ReadCertificate(File.ReadAllBytes(certPemFilePath))
                    ?? throw new CryptographicException("Brak certyfikatu w pliku " + certPemFilePath);
                var pem = ReadPem(keyPemFilePath ?? certPemFilePath, "ENCRYPTED PRIVATE KEY");
                // Unlike .NET, which rejects a private key that does not match the certificate's
                // public key, this stub stores the decrypted key beside the certificate without
                // comparing them.
                var key = PrivateKeyFactory.DecryptKey(secret, EncryptedPrivateKeyInfo.GetInstance(pem.Content));

                var store = new Pkcs12StoreBuilder().Build();
                store.SetKeyEntry("key", new AsymmetricKeyEntry(key), [new X509CertificateEntry(certificate)]);
                using var pfx = new MemoryStream();
                store.Save(pfx, secret, new SecureRandom());
                return new X509Certificate2(pfx.ToArray(), new string(secret), X509KeyStorageFlags.Exportable);
            }
        }

        private static PemObject ReadPem(string path, string type)
        {
            using var reader = new PemReader(new StringReader(File.ReadAllText(path)));
            for (var pem = reader.ReadPemObject(); pem != null; pem = reader.ReadPemObject())
                if (pem.Type == type) return pem;
            throw new CryptographicException($"Brak bloku {type} w pliku {path}");
        }
    }
}
