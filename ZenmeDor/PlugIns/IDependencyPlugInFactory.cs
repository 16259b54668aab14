namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a plug-in factory whose plug-in is identified by a key and depends on
    /// the plug-ins of other keys.
    /// </summary>
    /// <typeparam name="TPlugIn">The type of the plug-in created.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the plug-in.</typeparam>
    /// <typeparam name="TPlugInKey">The type of the plug-in keys.</typeparam>
    public interface IDependencyPlugInFactory<out TPlugIn, in TFactoryInfo, TPlugInKey> : IPlugInFactory<TPlugIn, TFactoryInfo>
        where TPlugInKey : IPlugInKey
    {
        /// <summary>
        /// This property returns the key of the plug-in this factory creates.
        /// </summary>
        TPlugInKey PlugInKey
        {
            get;
        }

        /// <summary>
        /// This property returns the keys of the plug-ins that must exist before this factory's
        /// plug-in is created; null or empty when there are none.
        /// </summary>
        IEnumerable<TPlugInKey> Dependencies
        {
            get;
        }
    }
}
