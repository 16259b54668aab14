namespace ZenmeDor
{
    /// <summary>
    /// This interface is an alterable queue guarded by a lock.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IThreadsafeAlterableObjectQueue<T> : IThreadsafeObjectQueue<T>, IAlterableObjectQueue<T>
    {
    }
}
