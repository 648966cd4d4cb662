namespace TorvaTor.Utils
{
    /// <summary>
    /// Digests that BaseUtils.ComputeHash can produce, each written as lower-case hex.
    /// </summary>
    public enum HashTypes
    {
        /// <summary>Index code of a company created from its name (an MD5 digest).</summary>
        CompanyIndexHash,
        MD5,
        Sha1,
        SHA256,
        XXHash64
    }
}
