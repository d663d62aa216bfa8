// Stand-in for .NET 9's RSA / ECDsa.ImportFromEncryptedPem, absent on net48: the encrypted PEM key
// is read with BouncyCastle's PemReader and its parameters imported.
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace System.Security.Cryptography
{
    public static class PemKeyImport
    {
        sealed class Password : IPasswordFinder
        {
            readonly char[] password;
            public Password(string value) { password = value.ToCharArray(); }
            public char[] GetPassword() => password;
        }

        static AsymmetricKeyParameter ReadPrivateKey(string input, string password)
        {
            using var reader = new IO.StringReader(input);
            // This reads any key PemReader knows, including unencrypted ones; .NET accepts only an
            // ENCRYPTED PRIVATE KEY block.
            object key = new PemReader(reader, new Password(password)).ReadObject()
                ?? throw new CryptographicException("No PEM key found.");
            return key is AsymmetricCipherKeyPair pair ? pair.Private : (AsymmetricKeyParameter)key;
        }

        public static void ImportFromEncryptedPem(this RSA rsa, string input, string password) =>
            rsa.ImportParameters(DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)ReadPrivateKey(input, password)));

        public static void ImportFromEncryptedPem(this ECDsa ecdsa, string input, string password)
        {
            var key = (ECPrivateKeyParameters)ReadPrivateKey(input, password);
            var q = key.Parameters.G.Multiply(key.D).Normalize();
            int size = (key.Parameters.Curve.FieldSize + 7) / 8;
            ecdsa.ImportParameters(new ECParameters
            {
                Curve = ECCurve.CreateFromValue(key.PublicKeyParamSet.Id),
                D = key.D.ToByteArrayUnsigned().PadLeft(size),
                Q = new ECPoint { X = q.AffineXCoord.GetEncoded(), Y = q.AffineYCoord.GetEncoded() },
            });
        }

        static byte[] PadLeft(this byte[] value, int size)
        {
            if (value.Length >= size) return value;
            var padded = new byte[size];
            Buffer.BlockCopy(value, 0, padded, size - value.Length, value.Length);
            return padded;
        }
    }
}
