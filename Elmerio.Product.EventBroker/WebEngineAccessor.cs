/*
 * Adapts the web engine plug-in to IWebEngine: it passes the plug-in dictionary to its base
 * accessor, supplies the shared WebEnginePlugInKey instance as Key, and forwards State and
 * ChangeId reads to PlugIn.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;

    using ZenmeDor;

    public class WebEngineAccessor : ElmerioEngineAccessor<WebEnginePlugInKey, IWebEngine>, IWebEngine, IDisposable
    {
        public WebEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
            : base(plugInsDictionary)
        {
        }

        protected override WebEnginePlugInKey Key
        {
            // Reuses the shared singleton key rather than creating a new key on each read.
            get { return SingletonBase<WebEnginePlugInKey, WebEnginePlugInKey>.Instance; }
        }

        public EngineState State
        {
            get { return PlugIn.State; }
        }

        public Guid ChangeId
        {
            get { return PlugIn.ChangeId; }
        }
    }
}
