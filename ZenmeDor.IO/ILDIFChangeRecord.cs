namespace ZenmeDor.IO
{
    /// <summary>
    /// A change record: a distinguished name and a change type.
    /// </summary>
    public interface ILDIFChangeRecord : ILDIFComponent
    {
        /// <summary>
        /// Gets the distinguished name line.
        /// </summary>
        ILDIFDNSpec DN { get; }
    }
}
