using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
/// <summary>
  /// Defines the <see cref="ADChangesConfigurationToXmlAdapterBase{T}"/> type.
  /// </summary>       
  /// <typeparam name="T">The type of object to transform into an Xml element.</typeparam>
  public abstract class ADChangesConfigurationToXmlAdapterBase<T> : ADAttributeBase, IValueAdapter<XElement, T>
    where T : ADChangesConfigurationBase
  {
    /// <summary>
    /// The name of the element to read the configuration from.
    /// </summary>
    private readonly XName _RootElementName;


    /// <summary>
    /// Adds the attributes and child elements to the root element.
    /// </summary>
    /// <param name="rootElement">The root element.</param>
    /// <param name="sourceValue">The source value.</param>
    protected abstract void AddToRootElement(XElement rootElement, T sourceValue);

    /// <summary>
    /// Adds the attributes and child elements to the extended element.
    /// </summary>
    /// <param name="extendedElement">The extended element.</param>
    /// <param name="sourceValue">The source value.</param>
    protected abstract void AddToExtendedElement(XElement extendedElement, T sourceValue);


    /// <summary>
    /// Initializes a new instance of the <see cref="ADChangesConfigurationToXmlAdapterBase{T}"/> class.
    /// </summary>
    /// <param name="rootElementName">Name of the element to read the configuration from.</param>
    protected ADChangesConfigurationToXmlAdapterBase(XName rootElementName)
    {
      _RootElementName = rootElementName;
    }

    /// <summary>
    /// Transforms a <typeparamref name="T"/> into a <see cref="XElement"/>.
    /// </summary>
    /// <param name="sourceValue">The value to transform.</param>
    /// <returns>A <see cref="XElement" />.</returns>
    public XElement Transform(T sourceValue)
    {
      // A null, empty or whitespace filter is written as DefaultFilter, so a round trip through
      // the factory never yields an empty filter from this path.
      var filter = string.IsNullOrWhiteSpace(sourceValue.Filter) ? DefaultFilter : sourceValue.Filter;
     var ousValue = sourceValue.OuName;

      var extendedElement = new XElement(ExtendedElementName);

      AddToExtendedElement(extendedElement, sourceValue);

      // Filter is wrapped in CDATA so that the "&" and parentheses of an LDAP filter survive
      // without entity escaping. If OuName is null, no ouName attribute is written, because
      // XAttribute rejects a null value.
      var rootElement = new XElement(_RootElementName,
        ousValue == null ? null : new XAttribute(OuNameAttributeName, ousValue),
        new XElement(FilterElementName, new XCData(filter)));

      // Subclass content is added after ouName and Filter, so it follows them in document order.
      // The extended element gets its own additions before the root element is appended, which
      // places the root element last.
      AddToRootElement(rootElement, sourceValue);

      extendedElement.Add(rootElement);
      return extendedElement;
    }
  }
}
