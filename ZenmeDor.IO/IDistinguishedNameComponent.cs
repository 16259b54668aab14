namespace ZenmeDor.IO
{
    using System;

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
}
