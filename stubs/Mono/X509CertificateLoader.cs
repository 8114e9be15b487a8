// Stand-in for X509CertificateLoader.LoadPkcs12, which newer .NET has and Mono lacks. The served
// Microsoft.Bcl.Cryptography build rebuilds the PKCS#12 into a pooled buffer with trailing bytes
// and a plain key bag, which Mono cannot import; here Mono reads the PKCS#12 as given.
namespace System.Security.Cryptography.X509Certificates
{
    public sealed class Pkcs12LoaderLimits
    {
    }

    public static class X509CertificateLoader
    {
        public static X509Certificate2 LoadPkcs12(byte[] data, string password, X509KeyStorageFlags keyStorageFlags = X509KeyStorageFlags.DefaultKeySet, Pkcs12LoaderLimits loaderLimits = null)
            => new X509Certificate2(data, password, keyStorageFlags);
    }
}
