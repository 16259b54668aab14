/*
 * Builds SharePoint 2007 user profile connectors from the information the connector engine passes
 * in, and describes that connector kind by a fixed name, a localized display name, a description
 * and a logo. Each connector gets the information's id, schema and display name, and settings
 * parsed from the extended XML configuration by one shared information factory. It also gets the
 * entity repository factory and the agent whose id is stored under the "MOSS2007" key.
 */
using System;
namespace Elmerio.Product.IdentityBroker
{
  using System;
  using System.Drawing;
  using System.Linq;
  using System.Xml.Linq;

  using Elmerio.Connectors;
  using Elmerio.Communicators;
  using ZenmeDor;
  using ZenmeDor.Collections;

  public class MossUserProfileConnectorFactory : IMultiKeyedConnectorFactory
  {
    /// <summary>
    /// The plug-in fetches this factory's component repository by this name, so changing it moves
    /// where schema providers and the fixed schema are attached.
    /// </summary>
    private const string MossConnectorFactoryName = "Elmerio.Connectors.SharePoint.UserProfile";

    private readonly Moss2007UserProfileConnectorInformationFactory _InformationFactory;

    /// <summary>
    /// Initializes a new instance of the <see cref="MossUserProfileConnectorFactory"/> class.
    /// </summary>
    public MossUserProfileConnectorFactory()
    {
      _InformationFactory = new Moss2007UserProfileConnectorInformationFactory();
    }

    /// <summary>
    /// Throws on null information; otherwise the agent id comes from the "MOSS2007" entry of Agents
    /// and is resolved as a Moss2007Agent from the agent repository.
    /// </summary>
    public IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation)
    {
      if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

      // Get the configuration
      XElement configuration = factoryInformation.ExtendedConfiguration;

      // Get agents from the information
      Guid agentId = factoryInformation.Agents["MOSS2007"];

      // Return the connector
      return new MossUserProfileConnector(factoryInformation.ConnectorId, factoryInformation.Schema, factoryInformation.DisplayName, _InformationFactory.CreateComponent(configuration), factoryInformation.EntityRepositoryFactory, factoryInformation.AgentRepository.GetAgent<Moss2007Agent>(agentId));
    }

    public string Name
    {
      get { return MossConnectorFactoryName; }
    }

    public string DisplayName
    {
      get { return SharePointResources.Moss2007UserProfileConnectorName; }
    }

    public string Description
    {
      get { return SharePointResources.MossUserProfileConnectorDescription; }
    }

    public Image DefaultImage
    {
      get { return SharePointResources.Moss2007Logo; }
    }
  }
}
