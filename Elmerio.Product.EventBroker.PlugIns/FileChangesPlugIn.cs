namespace Elmerio.Product.EventBroker
{
    using System;
    using System.IO;

    using ZenmeDor;

    /// <summary>
    /// The file changes plugin.
    /// </summary>
    public class FileChangesPlugIn : FilePlugInBase, ICheckOperation
    {
        private readonly FileInfo _FileToCheck;
        
        private readonly IStoredValueCollection _StoredValueCollection;

        private DateTime _LastRecordedWriteTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileChangesPlugIn"/> class.
        /// </summary>
        /// <param name="fileToCheck">
        /// The file to check.
        /// </param>
        /// <param name="storedValueCollection">
        /// The stored value collection.
        /// </param>
        /// <param name="operationListId">
        /// The operation list unique identifier.
        /// </param>
        public FileChangesPlugIn(FileInfo fileToCheck, IStoredValueCollection storedValueCollection, Guid operationListId)
            : base(operationListId)
        {
            _FileToCheck = fileToCheck;
            _StoredValueCollection = storedValueCollection;

            var lastWriteTime = storedValueCollection.GetValueOrDefault<DateTime>(base.FileChangesLastRecordedKey);

            _LastRecordedWriteTime = (lastWriteTime != default(DateTime)) ? lastWriteTime : DateTime.Now;
        }
        
        /// <summary>
        /// Checks if the file has changed since it was last recorded.
        /// </summary>
        /// <returns>
        /// A value indicating whether the file has changed since it was last recorded.
        /// </returns>
        public bool Check()
        {
            try
            {
                // FileInfo caches its attributes, so without Refresh the write time read below
                // would stay at its first value and no later change would be seen.
                _FileToCheck.Refresh();
            }
            catch (IOException exception)
            {
                // An I/O failure while refreshing is rethrown as a general exception carrying the
                // plug-in's message, with the original kept as the inner exception.
                throw new Exception(FileChangesPlugInResources.FileChangesIOExceptionMessage, exception);
            }

            // The stored value is read again on every check so a time committed since construction
            // is used; if nothing is stored yet this gives default(DateTime), so any existing file
            // counts as changed.
            _LastRecordedWriteTime = _StoredValueCollection.GetValueOrDefault<DateTime>(base.FileChangesLastRecordedKey);
            
            // LastWriteTime is local time, matching DateTime.Now used at construction; mixing in
            // UTC values would shift the comparison by the UTC offset.
            var fileInfo1LastWriteTimeUtc = _FileToCheck.LastWriteTime;
            
            // Only a strictly later write time counts, so an unchanged file or one whose time
            // moved backwards reports no change.
            var newFileDetected = _LastRecordedWriteTime < fileInfo1LastWriteTimeUtc;

            if (newFileDetected)
            {
                // Only the pending value is written here; the recorded time stays put until the
                // commit step copies this value across, so a failed run reports the same change
                // again.
                _StoredValueCollection.SetValue(base.FileChangesWriteTimeChangedKey, fileInfo1LastWriteTimeUtc);
            }

            return newFileDetected;
        }

        /// <summary>
        /// Do nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
