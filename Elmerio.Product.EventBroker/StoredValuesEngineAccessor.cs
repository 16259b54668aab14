/*
 * Exposes the stored-values engine through a plug-in accessor. Each IStoredValuesEngine member
 * forwards straight to the PlugIn member inherited from the base class. The constructor passes the
 * plug-in dictionary to the base, and Key supplies the StoredValuesEnginePlugInKey instance for
 * this engine.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class StoredValuesEngineAccessor :
        ElmerioEngineAccessor<StoredValuesEnginePlugInKey, IStoredValuesEngine>, IStoredValuesEngine, IDisposable
    {
        public StoredValuesEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
            : base(plugInsDictionary)
        {
        }

        #region Overrides of ElmerioEngineAccessor<StoredValuesEnginePlugInKey,IStoredValuesEngine>

        protected override StoredValuesEnginePlugInKey Key
        {
            get { return StoredValuesEnginePlugInKey.Instance; }
        }
        #endregion

        public void LoadStoredValueCollection()
        {
            PlugIn.LoadStoredValueCollection();
        }

        /// <summary>
        /// Nothing is cached here, so each read returns whatever collection the plug-in currently
        /// holds, including after a load.
        /// </summary>
        public IStoredValueCollection StoredValueCollection
        {
            get { return PlugIn.StoredValueCollection; }
        }

        public void SaveStoredValuesCollection(IStoredValueCollection storedValueCollection)
        {
            PlugIn.SaveStoredValuesCollection(storedValueCollection);
        }
    }
}
