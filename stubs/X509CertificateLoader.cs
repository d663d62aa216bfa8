// Stand-in for .NET 9's X509CertificateLoader, which net48 lacks (Microsoft.Bcl.Cryptography's build
// calls Windows' crypt32.dll): the three calls GN-Administrator makes, over X509Certificate2's constructors.
namespace System.Security.Cryptography.X509Certificates
{
    public static class X509CertificateLoader
    {
        /// <summary>A single X.509 certificate (DER or PEM); PKCS#12 content is refused, as in .NET 9.</summary>
        public static X509Certificate2 LoadCertificateFromFile(string path)
        {
            if (X509Certificate2.GetCertContentType(path) == X509ContentType.Pkcs12)
                throw new CryptographicException("The provided data is not a single X.509 certificate (PKCS#12 found).");
            return new X509Certificate2(path);
        }

        public static X509Certificate2 LoadPkcs12FromFile(string path, string? password, X509KeyStorageFlags keyStorageFlags) =>
            new X509Certificate2(path, password, keyStorageFlags);

        public static X509Certificate2 LoadPkcs12(byte[] data, string? password, X509KeyStorageFlags keyStorageFlags) =>
            new X509Certificate2(data, password, keyStorageFlags);
    }

    /// <summary>Stand-in for the generic Where that .NET 9's X509Certificate2Collection has and net48's lacks.</summary>
    public static class X509Certificate2CollectionExtensions
    {
        public static System.Collections.Generic.IEnumerable<X509Certificate2> Where(this X509Certificate2Collection collection, Func<X509Certificate2, bool> predicate)
        {
            foreach (X509Certificate2 certificate in collection)
                if (predicate(certificate))
                    yield return certificate;
        }
    }
}
