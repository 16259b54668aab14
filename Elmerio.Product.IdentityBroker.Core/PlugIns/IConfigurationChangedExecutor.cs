using System.Xml.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Sends a plug-in's changed configuration.</summary>
    public interface IConfigurationChangedExecutor
    {
        /// <summary>Sends the document.</summary>
        void Send(XDocument configuration);
    }
}
