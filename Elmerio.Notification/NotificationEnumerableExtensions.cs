/*
 * Wraps a sequence so that enumerating it raises task notifications through the ActionOnFirst,
 * Select, ActionOnException and ActionOnLast steps. A notifier is created when the first item is
 * reached, and the running item count is written to the factory as each item passes. After the
 * last item the notifier is disposed, which raises its completed message; if enumeration throws,
 * it is marked errored first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Notification
{
    public static class NotificationEnumerableExtensions
    {
        public static IEnumerable<T> Notify<T>(this IEnumerable<T> source, IEnumerableTaskNotificationFactory notificationFactory, INotificationMessageService messageService)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (notificationFactory == null) throw new ArgumentNullException("notificationFactory");

            // Shared by the lambdas below and created on the first item rather than here, so each
            // enumeration of the result gets a new notifier and a count that starts again at zero.
            TaskNotifier<IEnumerableTaskNotificationFactory> notifier = null;
            int count = 0;

            return source
                .ActionOnFirst(() =>
                {
                    notifier = new TaskNotifier<IEnumerableTaskNotificationFactory>(messageService, notificationFactory);
                    count = 0;
                })
                .Select(item =>
                {
                    count++;
                    // Example: after the third item Count is 3, so a completed message built when
                    // the notifier is disposed can report how many items were seen.
                    notifier.Factory.Count = count;

                    return item;
                })
                .ActionOnException(exception =>
                {
                    // Guards against an exception raised before the first item has created the
                    // notifier.
                    if (notifier == null) return;
                    notifier.Errored(exception);
                    notifier.Dispose();
                })
                .ActionOnLast(() =>
                {
                    notifier.Factory.Count = count;
                    notifier.Dispose();
                });
        }
    }
}
