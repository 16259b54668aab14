namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a plug-in factory whose factories are loaded from extensibility configuration.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of each factory.</typeparam>
    /// <typeparam name="TFactory">The type of the factories held.</typeparam>
    /// <typeparam name="TPlugIn">The type of the plug-in created.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the plug-in.</typeparam>
    public interface IExtensibilityPlugInGenerator<TKey, TFactory, TPlugIn, TFactoryInfo> : IPlugInFactory<TPlugIn, TFactoryInfo>
        where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
        /// <summary>
        /// This property returns the factories loaded, by key.
        /// </summary>
        IDictionary<TKey, TFactory> FactoryDictionary
        {
            get;
        }
    }
}
