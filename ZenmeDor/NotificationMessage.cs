/*
 * Plain, serializable base message with no members of its own.
 */
using System;

namespace ZenmeDor
{
    [Serializable]
    public class NotificationMessage : INotificationMessage
    {
    }
}
