namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a plug-in factory that chooses, by key, one of the factories it holds.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of each factory.</typeparam>
    /// <typeparam name="TFactory">The type of the factories held.</typeparam>
    /// <typeparam name="TPlugIn">The type of the plug-in created.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the plug-in.</typeparam>
    public interface IPlugInGenerator<TKey, TFactory, TPlugIn, TFactoryInfo> : IPlugInFactory<TPlugIn, TFactoryInfo>
        where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
        /// <summary>
        /// This property returns the factories held, by key.
        /// </summary>
        IDictionary<TKey, TFactory> FactoryDictionary
        {
            get;
        }

        /// <summary>
        /// This property returns the adapter that takes the key from the factory information.
        /// </summary>
        IValueAdapter<TKey, TFactoryInfo> ValueKeyAdapter
        {
            get;
        }
    }
}
