/*
 * Lets a sink written for one message type subscribe to another type. Each incoming TOriginal is
 * passed through the adapter's Transform, and the result is forwarded to the destination sink. No
 * filtering happens here: every message is transformed and forwarded, and whatever Transform
 * returns is passed on as is. Both the adapter and the destination are required when the object is
 * built.
 */
using System;

namespace ZenmeDor
{
    public class NotificationValueAdapterSink<TDestination, TOriginal> : INotificationSink<TOriginal>
        where TDestination : INotificationMessage where TOriginal : INotificationMessage
    {
        readonly INotificationSink<TDestination> _DestinationSink;

        readonly IValueAdapter<TDestination, TOriginal> _MessageAdapter;

        public NotificationValueAdapterSink(
            IValueAdapter<TDestination, TOriginal> messageAdapter,
            INotificationSink<TDestination> destinationSink)
        {
            if (messageAdapter == null)
            {
                throw new ArgumentNullException("messageAdapter");
            }

            if (destinationSink == null)
            {
                throw new ArgumentNullException("destinationSink");
            }

            _MessageAdapter = messageAdapter;

            _DestinationSink = destinationSink;
        }

        public void Notify(TOriginal message)
        {
            _DestinationSink.Notify(_MessageAdapter.Transform(message));
        }
    }
}
