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
}
