namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;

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
