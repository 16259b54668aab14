using System.Collections.Generic;

namespace ZenmeDor.IO
{
    /// <summary>
    /// Raised with the new operation before anything is written to the store.
    /// </summary>
    public delegate void DirectoryEntryCreatedEventHandler(object sender, DirectoryEntryOperationCreatedEventArgs eventArgs);

    /// <summary>
    /// A domain object wrapping a directory entry; its distinguished name should match the entry's
    /// own.
    /// </summary>
    public interface IDirectoryObject
    {
        /// <summary>
        /// Gets or sets the directory entry.
        /// </summary>
        /// <value>
        /// The directory entry.
        /// </value>
        IDirectoryEntry DirectoryEntry { get; set; }

        /// <summary>
        /// Gets or sets the distinguished name.
        /// </summary>
        /// <value>
        /// The distinguished name.
        /// </value>
        IDistinguishedName DistinguishedName { get; set; }

        /// <summary>
        /// Occurs when a directory entry operation is created.
        /// </summary>
        event DirectoryEntryCreatedEventHandler DirectoryEntryOperationCreated;

        /// <summary>
        /// Perform an arbitrary list of operations on the directory entry.
        /// </summary>
        /// <param name="operations">The operations.</param>
        /// <param name="directorySearcher">The directory searcher.</param>
        void PerformOperations(IEnumerable<IDirectoryEntryOperation> operations, IDirectorySearcher directorySearcher);
    }
}
