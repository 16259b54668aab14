/*
 * Holds what a branded engine plug-in is built from: the plug-in map, the internal scheduler, the
 * message service and the branding. All four values are set once, in the constructor, and are then
 * only read through the properties.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker
{
    /// <summary>What a branded engine plug-in is made from.</summary>
    public class ElmerioEnginePlugInFactoryInformation<TBranding> : IElmerioEnginePlugInFactoryInformation<TBranding>
    {
        /// <summary>Creates the information.</summary>
        public ElmerioEnginePlugInFactoryInformation(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns, IScheduleComposite internalScheduler, IAsyncNotificationMessageService messageService, TBranding branding)
        {
            // The three reference arguments are checked before anything is stored, so none of them
            // can be null afterwards. Branding is stored with no check.
            if (plugIns == null) throw new ArgumentNullException("plugIns");
            if (internalScheduler == null) throw new ArgumentNullException("internalScheduler");
            if (messageService == null) throw new ArgumentNullException("messageService");
            // The dictionary reference itself is kept, so later changes the caller makes to it
            // show through PlugIns.
            PlugIns = plugIns;
            InternalScheduler = internalScheduler;
            MessageService = messageService;
            Branding = branding;
        }

        /// <inheritdoc />
        public IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> PlugIns { get; private set; }
        /// <inheritdoc />
        public IScheduleComposite InternalScheduler { get; private set; }
        /// <inheritdoc />
        public IAsyncNotificationMessageService MessageService { get; private set; }
        /// <inheritdoc />
        public TBranding Branding { get; private set; }
    }
}
