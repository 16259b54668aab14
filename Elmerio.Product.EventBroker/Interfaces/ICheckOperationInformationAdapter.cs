using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Writes the configuration element of a check operation.
    /// </summary>
    public interface ICheckOperationInformationAdapter : IValueAdapter<XElement, ICheckOperationConfigurationInformation>
    {
    }
}
