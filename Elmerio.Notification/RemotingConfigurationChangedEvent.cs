/*
 * Empty serializable event type whose type alone reports a remoting configuration change.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public class RemotingConfigurationChangedEvent : IRemotingConfigurationChangedEvent
    {
    }
}
