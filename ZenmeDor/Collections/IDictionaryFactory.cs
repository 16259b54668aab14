namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface creates dictionaries.
    /// </summary>
    /// <typeparam name="TDictionary">The type of the dictionary created.</typeparam>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the dictionary.</typeparam>
    public interface IDictionaryFactory<out TDictionary, TKey, TValue, in TFactoryInfo> : IPlugInFactory<TDictionary, TFactoryInfo>
        where TDictionary : IDictionary<TKey, TValue>
    {
    }
}
