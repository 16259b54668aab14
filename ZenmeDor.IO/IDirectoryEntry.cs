using ZenmeDor.IO;
using System.Collections.Generic;

namespace ZenmeDor.IO
{
    /// <summary>
    /// Operations change this entry in place and push the changes through the searcher.
    /// </summary>
    public interface IDirectoryEntry
    {
        /// <summary>
        /// Gets or sets the distinguished name.
        /// </summary>
        /// <value>
        /// The distinguished name.
        /// </value>   
        IDistinguishedName DistinguishedName { get; set; }

        /// <summary>
        /// Gets the attributes.
        /// </summary>
        /// <value>
        /// The attributes.
        /// </value>
        IDirectoryEntryAttributeCollection Attributes { get; set; }

        /// <summary>
        /// Performs the operations provided.
        /// </summary>
        /// <param name="operations">The operations.</param>
        /// <param name="directorySearcher">The directory searcher.</param>
        void PerformOperations(IEnumerable<IDirectoryEntryOperation> operations, IDirectorySearcher directorySearcher);
    }
}
