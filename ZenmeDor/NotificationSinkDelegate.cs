/*
 * Callback signature for handling a single message of type T.
 */
namespace ZenmeDor
{
	public delegate void NotificationSinkDelegate<T>(T message) where T : INotificationMessage;
}
