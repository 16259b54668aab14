namespace ZenmeDor.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// A content record: a distinguished name and its attribute lines.
    /// </summary>
    public interface ILDIFAttrvalRecord : ILDIFComponent
    {
        /// <summary>
        /// Gets the distinguished name line.
        /// </summary>
        ILDIFDNSpec DN { get; }

        /// <summary>
        /// Gets the attribute lines.
        /// </summary>
        IEnumerable<ILDIFAttrvalSpec> Attributes { get; }
    }
}
