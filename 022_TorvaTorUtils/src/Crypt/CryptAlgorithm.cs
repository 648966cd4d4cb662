namespace TorvaTor.Utils.Crypt
{
    /// <summary>
    /// Ways CryptProvider can turn text into Base64 text and back.
    /// </summary>
    public enum CryptAlgorithm
    {
        /// <summary>Plain Base64 of the UTF-8 text: an encoding, no secrecy.</summary>
        BASE64,
        /// <summary>AES (128-bit block, 256-bit key), CBC with PKCS7 padding.</summary>
        Rijndael,
        /// <summary>
        /// Rijndael with a 256-bit block and a 256-bit key, CBC with PKCS7 padding: any text of
        /// fewer than 32 UTF-8 bytes gives exactly 44 characters.
        /// </summary>
        Msdn
    }
}
