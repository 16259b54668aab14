using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates group information from its configuration element.
    /// </summary>
    public interface IGroupInformationFactory : IPlugInFactory<IGroupInformation, XElement>
    {
    }
}
