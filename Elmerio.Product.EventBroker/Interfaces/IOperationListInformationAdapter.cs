using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Writes the configuration element of an operation list.
    /// </summary>
    public interface IOperationListInformationAdapter : IValueAdapter<XElement, IOperationListInformation>
    {
    }
}
