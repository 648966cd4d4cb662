using System;
using System.Security.Cryptography;
using System.Text;

namespace TorvaTor.Utils.Crypt
{
    /// <summary>
    /// Symmetric encryption of short texts (passwords, licence dates) with this project's fixed keys.
    /// Output is the Base64 of the cipher text alone; the key and IV are derived from the labels
    /// below, so the same text always gives the same output.
    /// </summary>
    public static class CryptProvider
    {
        private const string RIJNDAEL_LABEL = "TorvaTor.Utils.Crypt/Rijndael/2024";
        private const string MSDN_LABEL = "TorvaTor.Utils.Crypt/Msdn/2024";

        private static readonly byte[] RijndaelKey = Derive(RIJNDAEL_LABEL + "/key", 32);
        private static readonly byte[] RijndaelIV = Derive(RIJNDAEL_LABEL + "/iv", 16);
        private static readonly byte[] MsdnKey = Derive(MSDN_LABEL + "/key", 32);
        private static readonly byte[] MsdnIV = Derive(MSDN_LABEL + "/iv", 32);

        /// <summary>
        /// Encrypts the text (null counts as empty) and returns the Base64 of the result.
        /// </summary>
        public static string Encrypt(string plain, CryptAlgorithm alg)
        {
            var bytes = Encoding.UTF8.GetBytes(plain ?? string.Empty);

            switch (alg)
            {
                case CryptAlgorithm.BASE64:
                    return Convert.ToBase64String(bytes);
                case CryptAlgorithm.Rijndael:
                case CryptAlgorithm.Msdn:
                    using (var cipher = CreateCipher(alg))
                    using (var encryptor = cipher.CreateEncryptor())
                    {
                        return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
                    }
                default:
                    throw new ArgumentOutOfRangeException("alg");
            }
        }

        /// <summary>
        /// Reverses Encrypt. Returns null when the text is null, not Base64, or not something this
        /// algorithm and key encrypted (callers test the result, e.g. with TryParse).
        /// </summary>
        public static string Decrypt(this string cipher, CryptAlgorithm alg = CryptAlgorithm.Rijndael)
        {
            if (cipher == null)
            {
                return null;
            }

            try
            {
                var bytes = Convert.FromBase64String(cipher);

                switch (alg)
                {
                    case CryptAlgorithm.BASE64:
                        return Encoding.UTF8.GetString(bytes);
                    case CryptAlgorithm.Rijndael:
                    case CryptAlgorithm.Msdn:
                        using (var rijndael = CreateCipher(alg))
                        using (var decryptor = rijndael.CreateDecryptor())
                        {
                            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
                        }
                    default:
                        return null;
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static RijndaelManaged CreateCipher(CryptAlgorithm alg)
        {
            var msdn = alg == CryptAlgorithm.Msdn;
            return new RijndaelManaged
            {
                BlockSize = msdn ? 256 : 128,
                KeySize = 256,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                Key = msdn ? MsdnKey : RijndaelKey,
                IV = msdn ? MsdnIV : RijndaelIV
            };
        }

        private static byte[] Derive(string label, int length)
        {
            using (var sha = SHA256.Create())
            {
                var digest = sha.ComputeHash(Encoding.UTF8.GetBytes(label));
                var result = new byte[length];
                Array.Copy(digest, result, length);
                return result;
            }
        }
    }
}
