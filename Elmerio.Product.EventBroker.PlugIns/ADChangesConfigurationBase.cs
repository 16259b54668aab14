using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADChangesConfigurationBase"/> type.
  /// </summary>    
  public abstract class ADChangesConfigurationBase : ADParameterBase
  {
    /// <summary>
    /// The LDAP Prefix for an Active Directory path.
    /// </summary>
    private const string LdapPrefix = "LDAP://";

    /// <summary>
    /// The format string for an active directory RootDse path.
    /// </summary>
    private const string RootDseFormat = "{0}{1}/RootDSE";

    /// <summary>
    /// The format string for an active directory path.
    /// </summary>    
    private const string PathFormat = "{0}{1}/{2}";

    /// <summary>
    /// Gets the path for the directory poller.
    /// </summary>
    /// <exception cref="ElmerioConfigurationException"><see cref="Server" /> is not yet set.</exception>
    public string Path
    {
      get
      {
        if (Server == null) { throw new ElmerioConfigurationException(ADPlugInResources.ServerNotSetMessage); }
        return string.Format(PathFormat, LdapPrefix, Server, OuName);
      }
    }

    /// <summary>
    /// Gets the path for the directory RootDse.
    /// </summary>
    /// <exception cref="ElmerioConfigurationException"><see cref="Server" /> is not yet set.</exception>
    public string RootDsePath
    {
      get
      {
        if (Server == null) { throw new ElmerioConfigurationException(ADPlugInResources.ServerNotSetMessage); }
        return string.Format(RootDseFormat, LdapPrefix, Server);
      }
    }

    /// <summary>
    /// Gets or sets the server.
    /// </summary>
    public string Server { get; set; }

    /// <summary>
    /// Gets or sets the filter.
    /// </summary>
    public string Filter { get; set; }


    /// <summary>
    /// Gets or sets the named parent ou.
    /// </summary>
    public string OuName { get; set; }


    /// <summary>
    /// Gets or sets the agent Id.
    /// </summary>
    public Guid AgentId { get; set; }
  }
}
