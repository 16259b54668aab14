namespace ZenmeDor
{
    /// <summary>
    /// Allows a factory to define generation of threadsafe dictionaries.  They
    /// will be of a singular type.
    /// </summary>
    public class ThreadsafeTwoWayDictionaryFactory<TKey, TValue, TFactoryInfo> :
        IDictionaryFactory<IThreadsafeTwoWayDictionary<TKey, TValue>, TKey, TValue, TFactoryInfo>
    {
        public IThreadsafeTwoWayDictionary<TKey, TValue> CreateComponent(TFactoryInfo factoryInformation)
        {
            // factoryInformation is ignored; each call returns a new, empty two-way dictionary.
            return new ThreadsafeTwoWayDictionary<TKey, TValue>();
        }
    }
}
