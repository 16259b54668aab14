namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is the information given to a dependency plug-in factory: the plug-ins
    /// already created.
    /// </summary>
    /// <typeparam name="TPlugInKey">The type of the plug-in keys.</typeparam>
    /// <typeparam name="TPlugIn">The type of the plug-ins.</typeparam>
    public interface IDependencyPlugInFactoryInformation<TPlugInKey, TPlugIn>
        where TPlugInKey : IPlugInKey
    {
        /// <summary>
        /// This property returns the plug-ins created so far, by key.
        /// </summary>
        IDictionary<TPlugInKey, TPlugIn> PlugIns
        {
            get;
        }
    }
}
