namespace ZenmeDor.IO
{
    /// <summary>
    /// The value part of an attribute line, from the separator on.
    /// </summary>
    public interface ILDIFValueSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the value as text.
        /// </summary>
        string Value { get; }
    }
}
