namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a list guarded by a lock.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IThreadsafeList<T> : IList<T>, IThreadsafeCollection<T>
    {
    }
}
