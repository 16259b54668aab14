using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Active Directory change detection loaded using the plug-in mechanism.
    /// </summary>
    public class ADCommitPlugIn : ADChangesStoredValuesKeysBase, IOperation, IDisposable
    {
        private readonly IStoredValueCollection _StoredValueCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADCommitPlugIn"/> class.
        /// </summary>
        /// <param name="storedValueCollection">Stored value collection.</param>
        /// <param name="operationListId">Operation list id.</param>
        public ADCommitPlugIn(IStoredValueCollection storedValueCollection, Guid operationListId)
            : base(operationListId)
        {
            // No null check here, unlike the other operations; a null collection fails only when
            // Execute runs.
            _StoredValueCollection = storedValueCollection;
        }

        /// <summary>
        /// Instructs the object to perform its specific operation.
        /// </summary>
        public void Execute()
        {
            //// Save usnChanged value to completed value
            var usnChanged = _StoredValueCollection.GetValueOrDefault<string>(ADPendingUsnChangedKey);
            // If no pending value was ever written the committed value is left alone; running this
            // twice just writes the same value again.
            if (usnChanged != null)
            {
                _StoredValueCollection.SetValue(ADUsnChangedKey, usnChanged);
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="ADCommitPlugIn"/>.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
