using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A plug-in's configuration changed and is to be saved.</summary>
    public interface IConfigurationChangedEvent : INotificationMessage
    {
        /// <summary>The plug-in.</summary>
        IElmerioEnginePlugInKey PlugInKey { get; }

        /// <summary>The new document.</summary>
        XDocument Configuration { get; }
    }
}
