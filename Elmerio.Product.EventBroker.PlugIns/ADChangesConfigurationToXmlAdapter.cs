using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADChangesConfigurationToXmlAdapter"/> type.
  /// </summary>
  public class ADChangesConfigurationToXmlAdapter : ADChangesConfigurationToXmlAdapterBase<ADChangesConfiguration>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ADChangesConfigurationToXmlAdapter"/> class.
    /// </summary>
    public ADChangesConfigurationToXmlAdapter()
      : base(ADElementName)
    { }

    /// <summary>
    /// Adds the attributes and child elements to the root element.
    /// </summary>
    /// <param name="rootElement">The root element.</param>
    /// <param name="sourceValue">The source value.</param>
    protected override void AddToRootElement(XElement rootElement, ADChangesConfiguration sourceValue)
    {
      // When CheckTombstone is false, neither the attribute nor the filter is written. Reading the
      // XML back then gives CheckTombstone false and DefaultTombstoneFilter, even if a custom
      // filter was set.
      if (sourceValue.CheckTombstone)
      {
        // The bool is written as "true", which the factory reads back through
        // AttributeBooleanValue.
        rootElement.Add(new XAttribute(CheckTombstoneAttributeName, sourceValue.CheckTombstone));

        // A blank tombstone filter is left out, so reading it back gives DefaultTombstoneFilter
        // rather than the blank value.
        if (!string.IsNullOrWhiteSpace(sourceValue.TombstoneFilter))
        {
          rootElement.Add(new XElement(TombstoneFilterElementName, new XCData(sourceValue.TombstoneFilter)));
        }
      }
    }

    /// <summary>
    /// Adds the attributes and child elements to the extended element.
    /// </summary>
    /// <param name="extendedElement">The extended element.</param>
    /// <param name="sourceValue">The source value.</param>
    protected override void AddToExtendedElement(XElement extendedElement, ADChangesConfiguration sourceValue)
    {
    }
  }
}
