/*
 * Serializable remoting event with no data; its type alone signals the inactive state.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public class RemotingInactiveEvent : RemotingEvent, IRemotingInactiveEvent
    {
    }
}
