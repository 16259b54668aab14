/*
 * Abstract, empty, serializable base shared by the remoting active and inactive events.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public abstract class RemotingEvent : IRemotingEvent
    {
    }
}
