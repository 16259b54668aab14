namespace Elmerio.Product.Plus
{
    /// <summary>
    /// The kind of a synchronisation request failure.
    /// </summary>
    public enum SyncOpFailureResultType
    {
        /// <summary>Information only.</summary>
        Info,

        /// <summary>The synchronisation is already running.</summary>
        MultipleRun,

        /// <summary>An error.</summary>
        Error,
    }
}
