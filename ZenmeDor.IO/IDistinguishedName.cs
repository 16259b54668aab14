namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A distinguished name: its components from the entry (RDN) to the root.
    /// </summary>
    public interface IDistinguishedName : IEquatable<IDistinguishedName>, IComparable<IDistinguishedName>, IComparable
    {
        /// <summary>
        /// Gets the components, the RDN first and the root last.
        /// </summary>
        IEnumerable<IDistinguishedNameComponentBase> Components { get; }

        /// <summary>
        /// Gets the first component.
        /// </summary>
        IDistinguishedNameComponentBase RDN { get; }

        /// <summary>
        /// Gets whether the name has a single component.
        /// </summary>
        bool IsRoot { get; }

        /// <summary>
        /// Gets the name without its first component.
        /// </summary>
        IDistinguishedName GetParent();
    }

    /// <summary>
    /// One component of a distinguished name, single or multi-part.
    /// </summary>
    public interface IDistinguishedNameComponentBase : IComparable<IDistinguishedNameComponentBase>
    {
    }

    /// <summary>
    /// A component of one attribute type and value, such as "cn=Joe".
    /// </summary>
    public interface IDistinguishedNameComponent : IDistinguishedNameComponentBase, IEquatable<IDistinguishedNameComponent>, IComparable<IDistinguishedNameComponent>
    {
        /// <summary>
        /// Gets the attribute type.
        /// </summary>
        DNAttributeType AttributeType { get; }

        /// <summary>
        /// Gets the attribute value, unescaped.
        /// </summary>
        string AttributeValue { get; }
    }

    /// <summary>
    /// A component of several type and value pairs joined by '+', such as "cn=Joe+uid=joe".
    /// </summary>
    public interface IDistinguishedNameMultiPartComponent : IDistinguishedNameComponentBase, IEquatable<IDistinguishedNameMultiPartComponent>, IComparable<IDistinguishedNameMultiPartComponent>
    {
        /// <summary>
        /// Gets the parts.
        /// </summary>
        IEnumerable<IDistinguishedNameComponent> DistinguishedNameComponents { get; }
    }
}
