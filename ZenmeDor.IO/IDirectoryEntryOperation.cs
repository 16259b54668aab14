using ZenmeDor.IO;

namespace ZenmeDor.IO
{
    /// <summary>
    /// The kind of change an operation makes, which tells the searcher which store call to use.
    /// </summary>
    public enum DirectoryOperationType
    {
        // Insert operation.
        CreateOperation,
        // Move operation.
        MoveOperation, 
        // Update operation.
        UpdateOperation, 
        // Delete operation.
        DeleteOperation
    }

    /// <summary>
    /// One pending change to an entry, run against a searcher that writes it to the store.
    /// </summary>
    public interface IDirectoryEntryOperation
    {
        DirectoryOperationType OperationType { get; }

        /// <summary>
        /// Performs the operation.
        /// </summary>
        /// <param name="directoryEntry">The directory entry.</param>
        /// <param name="directorySearcher">The directory searcher.</param>
        void PerformOperation(IDirectoryEntry directoryEntry, IDirectorySearcher directorySearcher);
    }
}
