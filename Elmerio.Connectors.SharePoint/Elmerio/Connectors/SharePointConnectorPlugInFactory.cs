/*
 * Builds the SharePoint connector plug-in for the engine and declares the connector engine plug-in
 * as its one dependency. CreateComponent wraps the supplied plug-ins in a ConnectorEngineAccessor
 * and hands that to the new plug-in. PlugInKey links the factory to
 * MossConnectorPlugInKey.Instance.
 */
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Connectors
{
  public class SharePointConnectorPlugInFactory : IElmerioEnginePlugInFactory,
    IDependencyPlugInFactory<IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation, IElmerioEnginePlugInKey>,
    IPlugInFactory<IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation>
  {
    public IEnumerable<IElmerioEnginePlugInKey> Dependencies
    {
      // Each read returns a new array.
      get { return new IElmerioEnginePlugInKey[] { ConnectorEnginePlugInKey.Instance }; }
    }

    public IElmerioEnginePlugIn CreateComponent( IElmerioEnginePlugInFactoryInformation factoryInformation )
    {
      IConnectorEngine connectorEngine = new ConnectorEngineAccessor( factoryInformation.PlugIns );

      return new MossConnectorPlugIn( connectorEngine );
    }

    public IElmerioEnginePlugInKey PlugInKey
    {
      get { return MossConnectorPlugInKey.Instance; }
    }
  }
} // namespace Elmerio.Connectors
