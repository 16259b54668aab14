namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection of jobs run as one job.
    /// </summary>
    public interface IJobComposite : IJob, ICollection<IJob>
    {
    }
}
