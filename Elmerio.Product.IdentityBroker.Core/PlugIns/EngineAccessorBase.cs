using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Base of the accessors that reach another engine through the shared plug-in dictionary.</summary>
    public abstract class EngineAccessorBase<TEngine, TKey>
        where TEngine : class
        where TKey : class, IElmerioEnginePlugInKey, new()
    {
        private readonly IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> _PlugIns;

        /// <summary>Creates the accessor.</summary>
        protected EngineAccessorBase(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns)
        {
            if (plugIns == null) throw new ArgumentNullException("plugIns");
            _PlugIns = plugIns;
        }

        /// <summary>The engine, looked up on each call.</summary>
        protected TEngine Engine
        {
            get { return (TEngine)_PlugIns[SingletonBase<TKey>.Instance]; }
        }
    }
}
