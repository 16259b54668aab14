using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADCommitConfigurationToXmlAdapter"/> type.
  /// </summary>       
  public class ADCommitConfigurationToXmlAdapter : ADAttributeBase, IValueAdapter<XElement, ADCommitConfiguration>
  {
    /// <summary>
    /// Transforms a <see cref="ADCommitConfiguration"/> into a <see cref="XElement"/>.
    /// </summary>
    /// <param name="sourceValue">The value to transform.</param>
    /// <returns>A <see cref="XElement" />.</returns>
    public XElement Transform(ADCommitConfiguration sourceValue)
    {
      // The source value is ignored. The output is always an empty CommitADChanges element inside
      // the extended element, which is the shape the commit factory expects.
      var rootElement = new XElement(ExtendedElementName, new XElement(CommitADChangesElementName));
      return rootElement;
    }
  }
}
