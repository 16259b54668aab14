using ZenmeDor.IO;

namespace ZenmeDor.IO
{
    /// <summary>
    /// A single named attribute that can hold several string values.
    /// </summary>
    public interface IDirectoryEntryAttribute 
    {
        /// <summary>
        /// Gets the name of the attribute.
        /// </summary>
        /// <value>
        /// The name of the attribute.
        /// </value>
        string AttributeName { get; }

        /// <summary>
        /// Gets the attribute value collection.
        /// </summary>
        /// <value>
        /// The attribute value collection.
        /// </value>
        IDirectoryEntryAttributeValueCollection AttributeValues { get; }
    }
}
