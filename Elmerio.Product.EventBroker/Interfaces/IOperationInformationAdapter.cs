using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Writes the configuration element of an operation.
    /// </summary>
    public interface IOperationInformationAdapter : IValueAdapter<XElement, IOperationConfigurationInformation>
    {
    }
}
