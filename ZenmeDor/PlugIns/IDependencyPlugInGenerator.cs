namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a generator that creates plug-ins in the order of their dependencies.
    /// </summary>
    /// <typeparam name="TPlugInKey">The type of the plug-in keys.</typeparam>
    /// <typeparam name="TPlugIn">The type of the plug-ins.</typeparam>
    public interface IDependencyPlugInGenerator<TPlugInKey, TPlugIn>
        where TPlugInKey : IPlugInKey
    {
        /// <summary>
        /// This property returns the plug-ins created, by key, in the order they were created.
        /// </summary>
        IDictionary<TPlugInKey, TPlugIn> PlugIns
        {
            get;
        }
    }
}
