using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// <see cref="IGroupConfigurationGenerator"/> to create instances of <see cref="IGroup"/> for factoryInformations that match the expected xml structure.
  /// </summary>
  public class GroupConfigurationGenerator : IGroupConfigurationGenerator
  {
    #region Fields
    /// <summary>
    /// Cast to IPlugInFactory&lt;IGroup, XElement&gt; when groups are created, so the supplied
    /// factory must also implement that interface or creation throws InvalidCastException.
    /// </summary>
    readonly IGroupFactory _GroupFactory;

    static readonly XName GroupConfigurationsElementName = "GroupConfigurations";
    static readonly XName GroupConfigurationElementName = "Group";
    #endregion

    #region Constructors
    /// <summary>
    /// Initialises the <see cref="IGroupConfigurationGenerator"/>.
    /// </summary>
    public GroupConfigurationGenerator(IGroupFactory groupFactory)
    {
      if (groupFactory == null)
        throw new ArgumentNullException("groupFactory");
      _GroupFactory = groupFactory;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Creates a new type using the <see cref="IGroupFactory"/> information.
    /// </summary>
    /// <param name="factoryInformation"> The configuration data to use to create the <see cref="IGroup"/>. </param>
    /// <returns> A collection of new instances.</returns>
    public ICollection<IGroup> CreateComponent(XElement factoryInformation)
    {
      if (factoryInformation == null)
        throw new ArgumentNullException("factoryInformation");
      // XName equality compares namespace as well as local name, so a root "GroupConfigurations"
      // element in any XML namespace fails this check.
      if (factoryInformation.Name != GroupConfigurationsElementName)
        throw new ArgumentException(String.Format(GroupSharedResources.UnexpectedElementNameErrorTemplate,
                                                   GroupConfigurationsElementName, factoryInformation.Name));

      IList<IGroup> groupInformations = new List<IGroup>();
      // Only direct children named "Group" are handed to the factory; other child elements are
      // ignored, and a root with no "Group" children yields an empty collection. Groups are added
      // in document order.
      Visitor.Visit(factoryInformation.Elements(GroupConfigurationElementName).Select(groupElement => groupElement),
                    groupElement => groupInformations.Add(((IPlugInFactory<IGroup, XElement>) _GroupFactory).CreateComponent(
                                                             groupElement)));
      return groupInformations;
    }
    #endregion
  }
}
