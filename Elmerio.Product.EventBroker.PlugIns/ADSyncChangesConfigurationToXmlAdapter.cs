using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADSyncChangesConfigurationToXmlAdapter"/> type.
  /// </summary>
  public class ADSyncChangesConfigurationToXmlAdapter : ADChangesConfigurationToXmlAdapterBase<ADSyncChangesConfiguration>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ADSyncChangesConfigurationToXmlAdapter"/> class.
    /// </summary>
    public ADSyncChangesConfigurationToXmlAdapter()
      : base(ADSyncElementName)
    { }

    /// <summary>
    /// Adds the attributes and child elements to the root element.
    /// </summary>
    /// <param name="rootElement">The root element.</param>
    /// <param name="sourceValue">The source value.</param>
    protected override void AddToRootElement(XElement rootElement, ADSyncChangesConfiguration sourceValue)
    {
    }

    /// <summary>
    /// Adds the attributes and child elements to the extended element.
    /// </summary>
    /// <param name="extendedElement">The extended element.</param>
    /// <param name="sourceValue">The source value.</param>
    protected override void AddToExtendedElement(XElement extendedElement, ADSyncChangesConfiguration sourceValue)
    {
    }
  }
}
