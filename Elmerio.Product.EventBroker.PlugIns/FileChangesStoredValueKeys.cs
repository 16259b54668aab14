namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    /// <summary>
    /// File Changes Stored value keys
    /// </summary>
    public static class FileChangesStoredValueKeys
    {
        /// <summary>
        /// Key for storing the last recoded write time of a file being observed.
        /// </summary>
        public static readonly GroupedNameValueCollectionKey FileChangesLastRecordedWriteTimeKey = new GroupedNameValueCollectionKey("FileChanges", "LastRecordedWriteTime");

        /// <summary>
        /// Key for storing the last time a file modifies timestamp changed outside of the operation list strategy.
        /// </summary>
        public static readonly GroupedNameValueCollectionKey FileChangesWriteTimeChangedValueKey = new GroupedNameValueCollectionKey("FileChanges", "WriteTimeChangedValue");
    }
}
