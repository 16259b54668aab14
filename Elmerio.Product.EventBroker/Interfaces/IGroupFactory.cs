using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates a group from its configuration element.
    /// </summary>
    public interface IGroupFactory : IPlugInFactory<IGroup, XElement>
    {
    }
}
