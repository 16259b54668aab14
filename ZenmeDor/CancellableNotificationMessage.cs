/*
 * Message type that also carries the cancel flag from Cancellable.
 */
using System;

namespace ZenmeDor
{
    [Serializable]
    public class CancellableNotificationMessage : Cancellable, ICancellableNotificationMessage
    {
    }
}
