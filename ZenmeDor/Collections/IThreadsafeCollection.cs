namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection guarded by a lock that can give a snapshot of its items.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IThreadsafeCollection<T> : ICollection<T>
    {
        /// <summary>
        /// This method returns a snapshot of the items.
        /// </summary>
        /// <returns>An array of the items.</returns>
        T[] GetArray();
    }
}
