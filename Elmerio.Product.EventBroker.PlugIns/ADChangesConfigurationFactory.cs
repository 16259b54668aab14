using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADChangesConfigurationFactory"/> type.
  /// </summary>
  public class ADChangesConfigurationFactory : ADChangesConfigurationFactoryBase<ADChangesConfiguration>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ADChangesConfigurationFactory"/> class.
    /// </summary>
    public ADChangesConfigurationFactory()
      : base(ADElementName)
    { }

    /// <summary>
    /// Creates an instance of <see cref="ADChangesConfiguration"/> given the specified parameters.
    /// </summary>
    protected override ADChangesConfiguration GetConfiguration(XElement rootElement, string filter, string ouName)
    {
      // When the attribute is absent, the value is false. The derived factory reads from the same
      // resolved root element that the base class used for Filter and ouName.
      var checkTombstone = rootElement.AttributeBooleanValue(CheckTombstoneAttributeName, false);

      var tombstoneFilterElement = rootElement.Element(TombstoneFilterElementName);
      // As with Filter, only an absent element falls back to DefaultTombstoneFilter. The filter is
      // read even when CheckTombstone is false, so it is always non-null.
      var tombstoneFilter = tombstoneFilterElement == null ? DefaultTombstoneFilter : tombstoneFilterElement.Value;

      var configuration = new ADChangesConfiguration
      {
        Filter = filter,
        OuName = ouName,
        CheckTombstone = checkTombstone,
        TombstoneFilter = tombstoneFilter
      };

      return configuration;
    }
  }
}
