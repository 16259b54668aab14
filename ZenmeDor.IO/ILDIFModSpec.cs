namespace ZenmeDor.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// One attribute change of a modify record, ended by a "-" line.
    /// </summary>
    public interface ILDIFModSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the kind of change.
        /// </summary>
        LDIFModSpecType ModType { get; }

        /// <summary>
        /// Gets the attribute changed.
        /// </summary>
        ILdapAttributeDescription AttributeDescription { get; }

        /// <summary>
        /// Gets the values of the change.
        /// </summary>
        IEnumerable<ILDIFAttrvalSpec> Attributes { get; }
    }
}
