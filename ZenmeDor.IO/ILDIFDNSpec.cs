namespace ZenmeDor.IO
{
    /// <summary>
    /// The "dn:" line of a record.
    /// </summary>
    public interface ILDIFDNSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the distinguished name written.
        /// </summary>
        IDistinguishedName DistinguishedName { get; }
    }
}
