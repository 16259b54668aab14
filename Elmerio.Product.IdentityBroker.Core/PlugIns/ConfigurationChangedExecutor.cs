/*
 * Raises a configuration-changed notification for one plug-in. The constructor fixes the message
 * service and the plug-in key. Each Send wraps the given XML document together with that key in a
 * new event and passes it to the service's registered sinks for IConfigurationChangedEvent.
 */
using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Sends a plug-in's changed configuration through the message service to the configuration engine.</summary>
    public class ConfigurationChangedExecutor : IConfigurationChangedExecutor
    {
        private readonly INotificationMessageService _MessageService;
        private readonly IElmerioEnginePlugInKey _PlugInKey;

        /// <summary>Creates the executor.</summary>
        public ConfigurationChangedExecutor(INotificationMessageService messageService, IElmerioEnginePlugInKey plugInKey)
        {
            // Both dependencies are checked here so that Send can use them without further checks;
            // the document passed to Send is not checked.
            if (messageService == null) throw new ArgumentNullException("messageService");
            if (plugInKey == null) throw new ArgumentNullException("plugInKey");
            _MessageService = messageService;
            _PlugInKey = plugInKey;
        }

        /// <inheritdoc />
        public void Send(XDocument configuration)
        {
            _MessageService.NotifyRegisteredSinksOfMessage<IConfigurationChangedEvent>(new ConfigurationChangedEvent(_PlugInKey, configuration));
        }

        /// <summary>
        /// Private, so events of this kind come only from Send; the private setters keep the key
        /// and the document fixed after construction.
        /// </summary>
        private class ConfigurationChangedEvent : IConfigurationChangedEvent
        {
            public ConfigurationChangedEvent(IElmerioEnginePlugInKey plugInKey, XDocument configuration)
            {
                PlugInKey = plugInKey;
                Configuration = configuration;
            }

            public IElmerioEnginePlugInKey PlugInKey { get; private set; }

            public XDocument Configuration { get; private set; }
        }
    }
}
