namespace ZenmeDor.IO
{
    /// <summary>
    /// A "changetype: moddn" record.
    /// </summary>
    public interface ILDIFChangeModDN : ILDIFChangeRecord
    {
        /// <summary>
        /// Gets the name before the change.
        /// </summary>
        IDistinguishedName OldDistinguishedName { get; }

        /// <summary>
        /// Gets the name after the change.
        /// </summary>
        IDistinguishedName NewDistinguishedName { get; }

        /// <summary>
        /// Gets whether the old RDN value is removed.
        /// </summary>
        bool DeleteOldRDN { get; }
    }
}
