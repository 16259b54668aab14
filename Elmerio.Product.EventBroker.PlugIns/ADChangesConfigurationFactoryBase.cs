using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADChangesConfigurationFactoryBase{T}"/> type.
  /// </summary>
  /// <typeparam name="T">The type of instance to create.</typeparam>
  public abstract class ADChangesConfigurationFactoryBase<T> : ADAttributeBase, IPlugInFactory<T, XElement>
    where T : ADChangesConfigurationBase
  {
    /// <summary>
    /// The name of the element to read the configuration from.
    /// </summary>
    private readonly XName _RootElementName;

    /// <summary>
    /// Creates an instance of <see cref="T"/> given the specified parameters.
    /// </summary>
    protected abstract T GetConfiguration(XElement rootElement, string filter, string ouName);

    /// <summary>
    /// Initializes a new instance of the <see cref="ADChangesConfigurationFactoryBase{T}"/> class.
    /// </summary>
    /// <param name="rootElementName">Name of the element to read the configuration from.</param>
    protected ADChangesConfigurationFactoryBase(XName rootElementName)
    {
      _RootElementName = rootElementName;
    }

    /// <summary>
    /// Creates a <see cref="T" /> based on the specified values.
    /// </summary>
    /// <param name="factoryInformation">The factory-specific information used to create an instance of the component.</param>
    /// <exception cref="ArgumentNullException"><paramref name="factoryInformation"/> was <see langword="null"/>.</exception>
    /// <exception cref="ElmerioConfigurationException">The configuration was invalid.</exception>
    /// <returns>A new <see cref="T" />.</returns>
    public T CreateComponent(XElement factoryInformation)
    {
      // The element passed in may be the configuration element itself or its parent. Both shapes
      // are accepted so that XML written by the adapters can be read back.
      if (factoryInformation == null) { throw new ArgumentNullException("factoryInformation"); }


      var rootElement = factoryInformation;
      if (rootElement.Name != _RootElementName)
      {
        // Only a direct child is searched, not deeper descendants. A missing child yields null,
        // which the check below turns into a configuration exception.
        rootElement = factoryInformation.Element(_RootElementName);
      }
      if (rootElement == null)
      {
        throw new ElmerioConfigurationException(string.Format(ADPlugInResources.MissingConfigurationElementTemplate, _RootElementName));
      }

      var filterElement = rootElement.Element(FilterElementName);
      // A Filter element that is present but empty yields an empty filter, not DefaultFilter. Only
      // an absent element falls back to the default.
      var filter = filterElement == null ? DefaultFilter : filterElement.Value;

      // No check is made here, so ouName may be missing. Path then ends in a bare "/" because only
      // Server is validated.
      var ouName = rootElement.AttributeValue(OuNameAttributeName, null);
      

      // The Server and AgentId properties are not set from XML by this method.
      return GetConfiguration(rootElement, filter, ouName);
    }
  }
}
