namespace ZenmeDor
{
    /// <summary>
    /// Allows a factory to define generation of threadsafe dictionaries.  They
    /// will be of a singular type.
    /// </summary>
    public class ThreadsafeDictionaryFactory<TKey, TValue, TFactoryInfo> :
        IDictionaryFactory<IThreadsafeDictionary<TKey, TValue>, TKey, TValue, TFactoryInfo>
    {
        /// <summary>
        /// factoryInformation is ignored, so every call returns a new, empty, separate dictionary.
        /// </summary>
        public IThreadsafeDictionary<TKey, TValue> CreateComponent(TFactoryInfo factoryInformation)
        {
            return new ThreadsafeDictionary<TKey, TValue>();
        }
    }
}
