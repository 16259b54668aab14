using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADCommitConfigurationFactory"/> type.
  /// </summary>
  public class ADCommitConfigurationFactory : ADAttributeBase, IPlugInFactory<ADCommitConfiguration, XElement>
  {
    /// <summary>
    /// Creates a <see cref="ADCommitConfiguration" /> based on the specified values.
    /// </summary>
    /// <param name="factoryInformation">The factory-specific information used to create an instance of the component.</param>
    /// <exception cref="ArgumentNullException"><paramref name="factoryInformation"/> was <see langword="null"/>.</exception>
    /// <exception cref="ElmerioConfigurationException">The configuration was invalid.</exception>
    /// <returns>A new <see cref="ADCommitConfiguration" />.</returns>
    public ADCommitConfiguration CreateComponent(XElement factoryInformation)
    {
      if (factoryInformation == null) { throw new ArgumentNullException("factoryInformation"); }

      // Unlike the changes factory, this only looks for a child CommitADChanges element. Passing
      // the CommitADChanges element itself fails unless it has a child of the same name.
      var rootElement = factoryInformation.Element(CommitADChangesElementName);
      if (rootElement == null)
      {
        throw new ElmerioConfigurationException(string.Format(ADPlugInResources.MissingConfigurationElementTemplate, CommitADChangesElementName));
      }

      // No settings are read, so the element only has to be present.
      var configuration = new ADCommitConfiguration();
      return configuration;
    }
  }
}
