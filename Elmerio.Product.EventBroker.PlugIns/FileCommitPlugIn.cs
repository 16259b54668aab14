namespace Elmerio.Product.EventBroker
{
    using System;

    using ZenmeDor;

    /// <summary>
    /// Commits the detected file write time as the last recorded write time.
    /// </summary>
    public class FileCommitPlugIn : FilePlugInBase, IOperation
    {
        private readonly IStoredValueCollection _StoredValueCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileCommitPlugIn"/> class.
        /// </summary>
        /// <param name="storedValueCollection">
        /// The stored value collection.
        /// </param>
        /// <param name="operationListId">
        /// The operation ListId.
        /// </param>
        public FileCommitPlugIn(IStoredValueCollection storedValueCollection, Guid operationListId)
            : base(operationListId)
        {
            // The collection is the only state this step touches, so a null one is refused up
            // front rather than at Execute.
            if (storedValueCollection == null)
            {
                throw new ArgumentNullException("storedValueCollection");
            }
            
            _StoredValueCollection = storedValueCollection;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // A missing value comes back as default(DateTime), which means the check step has not
            // reported a change since this key was last set.
            var writeTimeChanged = _StoredValueCollection.GetValueOrDefault<DateTime>(base.FileChangesWriteTimeChangedKey);
            // Only a reported change moves the recorded time, so running the commit step with no
            // pending change leaves the recorded time as it was.
            if (writeTimeChanged != default(DateTime))
            {
                _StoredValueCollection.SetValue(base.FileChangesLastRecordedKey, writeTimeChanged);
            }
        }

        /// <summary>
        /// Do nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
