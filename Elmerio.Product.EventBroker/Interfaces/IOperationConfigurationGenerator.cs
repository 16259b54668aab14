using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the operation lists configured in the operation engine configuration element.
    /// </summary>
    public interface IOperationConfigurationGenerator : IPlugInFactory<ICollection<IOperationListInformation>, XElement>
    {
    }
}
