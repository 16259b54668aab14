using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the groups configured in the group engine configuration element.
    /// </summary>
    public interface IGroupConfigurationGenerator : IPlugInFactory<ICollection<IGroup>, XElement>
    {
    }
}
