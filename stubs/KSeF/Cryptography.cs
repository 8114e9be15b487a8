// Stand-in for the KSeF client library (not served by NuGet): the cryptography service, its
// registration and the XML signature. RSA-OAEP uses SHA-1, the OAEP that Mono has.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using KSeF.Client.Api.Services;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.Core.Models.Sessions;
using Microsoft.Extensions.DependencyInjection;

namespace KSeF.Client.Core.Interfaces.Services
{
    public interface ICryptographyService
    {
        Task WarmupAsync(CancellationToken cancellationToken = default);
        Task ForceRefreshAsync(CancellationToken cancellationToken = default);
        EncryptionData GetEncryptionData();
        byte[] EncryptBytesWithAES256(byte[] content, byte[] key, byte[] iv);
        FileMetadata GetMetaData(byte[] content);
        byte[] EncryptKsefTokenWithRSAUsingPublicKey(byte[] content);
    }
}

namespace KSeF.Client.Api.Services
{
    public enum CryptographyServiceWarmupMode { NonBlocking }

    /// <summary>Encrypts for the KSeF stand-in with the public key of its key pair.</summary>
    public class CryptographyService : ICryptographyService
    {
        private RSACryptoServiceProvider publicKey;

        public Task WarmupAsync(CancellationToken cancellationToken = default)
        {
            if (publicKey == null) return ForceRefreshAsync(cancellationToken);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The key comes from the in-process server's key pair; the library downloads KSeF's public
        /// key certificates instead.
        /// </summary>
        public Task ForceRefreshAsync(CancellationToken cancellationToken = default)
        {
            return Task.Run(() =>
            {
                var rsa = new RSACryptoServiceProvider { PersistKeyInCsp = false };
                rsa.ImportParameters(KsefServer.KeyPair().ExportParameters(false));
                publicKey = rsa;
            }, cancellationToken);
        }

        public byte[] EncryptKsefTokenWithRSAUsingPublicKey(byte[] content)
        {
            WarmupAsync().GetAwaiter().GetResult();
            return publicKey.Encrypt(content, true);
        }

        public EncryptionData GetEncryptionData()
        {
            using var aes = Aes.Create();
            aes.KeySize = 256;
            aes.GenerateKey();
            aes.GenerateIV();
            // The session key is wrapped with the same key pair as KSeF tokens; KSeF publishes a
            // separate certificate for symmetric-key encryption, and the library uses that one.
            return new EncryptionData
            {
                CipherKey = aes.Key,
                CipherIv = aes.IV,
                EncryptionInfo = new EncryptionInfo
                {
                    EncryptedSymmetricKey = Convert.ToBase64String(EncryptKsefTokenWithRSAUsingPublicKey(aes.Key)),
                    InitializationVector = Convert.ToBase64String(aes.IV)
                }
            };
        }

        public byte[] EncryptBytesWithAES256(byte[] content, byte[] key, byte[] iv)
        {
            using var aes = Aes.Create();
            using var encryptor = aes.CreateEncryptor(key, iv);
            return encryptor.TransformFinalBlock(content, 0, content.Length);
        }

        public FileMetadata GetMetaData(byte[] content)
        {
            using var sha = SHA256.Create();
            return new FileMetadata { HashSHA = Convert.ToBase64String(sha.ComputeHash(content)), FileSize = content.Length };
        }
    }

    /// <summary>Enveloped XML signature (RSA-SHA256) with the certificate's private key.</summary>
    public static class SignatureService
    {
        /// <summary>
        /// The library signs with XAdES, which adds signed properties that this plain enveloped
        /// signature leaves out.
        /// </summary>
        public static XmlDocument Sign(XmlDocument document, X509Certificate2 certificate)
        {
            var signedXml = new SignedXml(document) { SigningKey = certificate.GetRSAPrivateKey() };
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            var reference = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA256Url };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.ComputeSignature();
            document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            return document;
        }

        public static string Sign(string xml, X509Certificate2 certificate)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(xml);
            return Sign(document, certificate).OuterXml;
        }
    }
}

namespace KSeF.Client.DI
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>Registers the cryptography service and starts loading its key in the background.</summary>
        public static IServiceCollection AddCryptographyClient(this IServiceCollection services, CryptographyServiceWarmupMode warmupMode)
        {
            return services.AddSingleton<ICryptographyService>(provider =>
            {
                var service = new CryptographyService();
                _ = service.WarmupAsync();
                return service;
            });
        }
    }
}
