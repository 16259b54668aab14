using ZenmeDor.IO;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor.IO
{
    /// <summary>
    /// Attributes are looked up by name, so each name should appear only once.
    /// </summary>
    public interface IDirectoryEntryAttributeCollection : IEnumerable<IDirectoryEntryAttribute>
    {
        /// <summary>
        /// Setting by name replaces the attribute stored under that name.
        /// </summary>
        IDirectoryEntryAttribute this[string index] { get; set; }   

        /// <summary>
        /// Adds an attribute to the collection.
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        void AddAttribute(IDirectoryEntryAttribute attribute);

        /// <summary>
        /// Checks if the specified attributeName is in the collection of attributes.
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        bool HasAttribute(string attributeName);
    }
}
