using System;

namespace ZenmeDor.Notification
{
    /// <summary>Describes a process running in a service while a task runs.</summary>
    [Serializable]
    public class ServiceProcessDetail : Elmerio.Notification.ServiceProcessDetail, IServiceProcessDetail
    {
    }
}
