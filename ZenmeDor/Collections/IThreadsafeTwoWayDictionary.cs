namespace ZenmeDor
{
    /// <summary>
    /// This interface is a two-way dictionary guarded by a lock.
    /// </summary>
    /// <typeparam name="T1">The type of the keys.</typeparam>
    /// <typeparam name="T2">The type of the values.</typeparam>
    public interface IThreadsafeTwoWayDictionary<T1, T2> : ITwoWayDictionary<T1, T2>, IThreadsafeDictionary<T1, T2>
    {
    }
}
