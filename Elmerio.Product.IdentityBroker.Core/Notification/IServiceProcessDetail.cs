namespace ZenmeDor.Notification
{
    /// <summary>Describes a process running in a service while a task runs.</summary>
    public interface IServiceProcessDetail : Elmerio.Notification.IServiceProcessDetail
    {
    }
}
