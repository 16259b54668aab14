/*
 * Wraps another sink so that only some messages reach it. Notify asks the filter about each
 * message and forwards it unchanged only when IncludeItem returns true; rejected messages are
 * dropped without any signal. Both collaborators are required up front, so Notify never needs null
 * checks.
 */
using System;

namespace ZenmeDor
{
    public class NotificationFilterSink<T> : INotificationSink<T> where T : INotificationMessage
    {
        readonly IFilter<T> _NotificationFilter;

        readonly INotificationSink<T> _NotificationSink;

        public NotificationFilterSink(IFilter<T> notificationFilter, INotificationSink<T> notificationSink)
        {
            if (notificationFilter == null)
            {
                throw new ArgumentNullException("notificationFilter");
            }

            if (notificationSink == null)
            {
                throw new ArgumentNullException("notificationSink");
            }

            _NotificationFilter = notificationFilter;
            _NotificationSink = notificationSink;
        }

        public void Notify(T message)
        {
            if (_NotificationFilter.IncludeItem(message))
            {
                _NotificationSink.Notify(message);
            }
        }
    }
}
