namespace Elmerio.Product.EventBroker
{
    using System;

    using ZenmeDor;

    /// <summary>
    /// Base class for the File plug-ins.
    /// </summary>
    public class FilePlugInBase
    {
        /// <summary>
        /// Stored name of the write time that the commit step last accepted; the check step
        /// compares the file against it.
        /// </summary>
        private const string FileChangesLastRecordedWriteTimeKeyValueName = "FileChangesLastRecordedWriteTime";

        /// <summary>
        /// Stored name of the write time the check step saw and left pending until the commit step
        /// runs.
        /// </summary>
        private const string FileChangesWriteTimeChangedValueValueName = "FileChangesWriteTimeChangedValue";

        /// <summary>
        /// Key for storing the last recoded write time of a file being observed.
        /// </summary>
        protected readonly GroupedNameValueCollectionKey FileChangesLastRecordedKey;

        /// <summary>
        /// Key for storing the last time a file modifies timestamp changed outside of the operation.
        /// </summary>
        protected readonly GroupedNameValueCollectionKey FileChangesWriteTimeChangedKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilePlugInBase"/> class.
        /// </summary>
        /// <param name="operationListId">
        /// The operation list identifier.
        /// </param>
        protected FilePlugInBase(Guid operationListId)
        {
            // Both keys are grouped by the operation list identifier, so each operation list keeps
            // its own recorded write time and change value even when several lists watch the same
            // file.
            this.FileChangesLastRecordedKey = new GroupedNameValueCollectionKey(operationListId.ToString(), FileChangesLastRecordedWriteTimeKeyValueName);

            this.FileChangesWriteTimeChangedKey = new GroupedNameValueCollectionKey(operationListId.ToString(), FileChangesWriteTimeChangedValueValueName);
        }
    }
}
