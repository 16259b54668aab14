using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates group contents from their XML element.
    /// </summary>
    public interface IGroupContentsFactory : IPlugInFactory<IGroupContents, XElement>
    {
    }
}
