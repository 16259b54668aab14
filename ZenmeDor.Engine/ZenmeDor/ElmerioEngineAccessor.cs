using System.Collections.Generic;

namespace ZenmeDor
{
    /// <inheritdoc cref="PlugInAccessor{TKey,TPlugIn,TContainerKey,TContainerPlugIn}" />
    /// <summary>
    /// </summary>
    public abstract class ElmerioEngineAccessor<TKey, TPlugIn> : PlugInAccessor<TKey, TPlugIn, IElmerioEnginePlugInKey, IElmerioEnginePlugIn>, IElmerioEnginePlugIn
        where TKey : IElmerioEnginePlugInKey
        where TPlugIn : IElmerioEnginePlugIn
    {
        #region Protected Constructors
        /// <summary>
        /// </summary>
        /// <param name="plugInsDictionary"></param>
        protected ElmerioEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
            : base(plugInsDictionary)
        {
        }
        #endregion Protected Constructors

        /// <summary>
        /// </summary>
        public void Initialize()
        {
            // Lifecycle calls are forwarded to the PlugIn resolved by the base class from the
            // shared dictionary. Because the accessor is itself a plug-in, it can take part in the
            // same lifecycle.
            PlugIn.Initialize();
        }
        /// <summary>
        /// </summary>
        public void Start()
        {
            PlugIn.Start();
        }
        /// <summary>
        /// </summary>
        public void Stop()
        {
            PlugIn.Stop();
        }
        /// <summary>
        /// The accessor owns nothing: the plug-in it resolves is disposed by the engine that created it.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
