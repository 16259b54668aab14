/*
 * Serializable remoting event with no data; its type alone signals the active state.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public class RemotingActiveEvent : RemotingEvent, IRemotingActiveEvent
    {
    }
}
