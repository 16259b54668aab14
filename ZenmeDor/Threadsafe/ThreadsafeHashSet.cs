using System.Collections.Generic;

namespace ZenmeDor.Threadsafe
{
    /// <summary>
    /// Defines a threadsafe set implemented by decorating the threadsafe collection.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ThreadsafeHashSet<T>
        : ThreadsafeCollectionBase<HashSet<T>, T>, IHashSet<T>
    {

        #region Constructors

        /// <summary>
        /// Wraps the supplied hashset in a threadsafe version.
        /// </summary>
        /// <param name="collection"></param>
        public ThreadsafeHashSet(HashSet<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ThreadsafeHashSet() : base(new HashSet<T>())
        {
        }

        #endregion Constructors

        /// <summary>
        /// The whole union runs under one writer lock, so readers never see a half-merged set.
        /// </summary>
        public void UnionWith(IEnumerable<T> enumerable)
        {
            GetWriterLock();
            try
            {
                this.Collection.UnionWith(enumerable);
            }
            finally { ReleaseWriterLock(); }
        }
    }
}
