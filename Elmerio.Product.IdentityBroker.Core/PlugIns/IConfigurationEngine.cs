using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The stored configuration of the engines.</summary>
    public interface IConfigurationEngine
    {
        /// <summary>The configuration document of a plug-in.</summary>
        XDocument RetrieveConfiguration(IElmerioEnginePlugInKey plugInKey);
    }
}
