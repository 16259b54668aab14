namespace ZenmeDor.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// A "changetype: add" record.
    /// </summary>
    public interface ILDIFChangeAdd : ILDIFChangeRecord
    {
        /// <summary>
        /// Gets the attribute lines of the new entry.
        /// </summary>
        IEnumerable<ILDIFAttrvalSpec> Attributes { get; }
    }
}
