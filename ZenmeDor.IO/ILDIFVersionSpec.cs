namespace ZenmeDor.IO
{
    /// <summary>
    /// The version line of an LDIF file.
    /// </summary>
    public interface ILDIFVersionSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the LDIF version.
        /// </summary>
        string VersionNumber { get; }
    }
}
