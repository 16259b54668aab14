namespace ZenmeDor
{
    /// <summary>
    /// This interface receives messages of a type.
    /// </summary>
    /// <typeparam name="T">The type of the messages.</typeparam>
    public interface INotificationSink<in T>
    {
        /// <summary>
        /// This method receives a message.
        /// </summary>
        /// <param name="message">The message.</param>
        void Notify(T message);
    }
}
