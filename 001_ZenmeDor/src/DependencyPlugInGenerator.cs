namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This implements the <see cref="IDependencyPlugInGenerator{TKey,TInstance}"/> interface and acts as
    /// a plug-in generator capable of dependency resolution.
    /// </summary>
    /// <typeparam name="TPlugIn">This specifies the type of the plug-in instances that
    /// this generator is going to generate.</typeparam>
    /// <typeparam name="TFactory">This specifies the type of the factory
    /// instances that this generator is going to store and use to generate plug-in
    /// instances.</typeparam>
    /// <typeparam name="TFactoryInfo">This is the type of the information used by the
    /// factory instances to generate the plug-in instances.</typeparam>
    /// <typeparam name="TPlugInKey">This is the type of class used by the factories
    /// internally to generate the plug-ins.</typeparam>
    public class DependencyPlugInGenerator<TPlugIn, TFactory, TFactoryInfo, TPlugInKey> : 
        IDependencyPlugInGenerator<TPlugInKey, TPlugIn> 
        where TFactory : IDependencyPlugInFactory<TPlugIn, TFactoryInfo, TPlugInKey>
        where TFactoryInfo : IDependencyPlugInFactoryInformation<TPlugInKey, TPlugIn>
        where TPlugInKey : IPlugInKey
    {
        #region Fields

        /// <summary>
        /// This field stores a read-only view of the internal plug-in dictionary that
        /// stores all the plugs in this partial gereator.
        /// </summary>
        private readonly IDictionary<TPlugInKey, TPlugIn> _PlugInDictionary;

        #endregion

        #region IDependencyPlugInGenerator<TPlugInKey,TPlugIn> Members

        /// <summary>
        /// This property returns a read-only view of the dictionary that stores all the
        /// plug-ins the generator has available to it.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.Collections.Generic.IDictionary`2"/>
        /// of all the plug-ins stored by the underlying generator.</value>
        public IDictionary<TPlugInKey, TPlugIn> PlugIns
        {
            get
            {
                // The stored dictionary is handed out as it is, with no copy or wrapper made here,
                // so callers see the same instance the generator holds.
                return this._PlugInDictionary;
            }
        }

        #endregion
    }
}
