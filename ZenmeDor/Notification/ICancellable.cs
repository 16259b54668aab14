namespace ZenmeDor
{
    /// <summary>
    /// This interface is something that can be cancelled.
    /// </summary>
    public interface ICancellable
    {
        /// <summary>
        /// This property returns whether it has been cancelled.
        /// </summary>
        bool Cancelled
        {
            get;
        }

        /// <summary>
        /// This method cancels it.
        /// </summary>
        void Cancel();
    }
}
