using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The engine that keeps the values stored between runs.
    /// </summary>
    public interface IStoredValuesEngine : IEngine, IElmerioEnginePlugIn
    {
        /// <summary>
        /// Gets the stored values.
        /// </summary>
        IStoredValueCollection StoredValueCollection { get; }

        /// <summary>
        /// Loads the stored values from their store.
        /// </summary>
        void LoadStoredValueCollection();

        /// <summary>
        /// Saves the given stored values to their store.
        /// </summary>
        /// <param name="storedValueCollection">The stored values to save.</param>
        void SaveStoredValuesCollection(IStoredValueCollection storedValueCollection);
    }
}
