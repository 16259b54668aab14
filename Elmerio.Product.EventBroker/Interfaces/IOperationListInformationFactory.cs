using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates an operation list from its configuration element.
    /// </summary>
    public interface IOperationListInformationFactory : IPlugInFactory<IOperationListInformation, XElement>
    {
    }
}
