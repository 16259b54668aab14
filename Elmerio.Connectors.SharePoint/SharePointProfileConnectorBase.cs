/*
 * Holds what every SharePoint profile connector shares: the connector id, schema, name and
 * partition context factory given at construction. It also holds four value adapters that convert
 * between distinguished names, user profile names, account name strings and stored values. The
 * adapters are built once per connector, and only the account-name-to-distinguished-name adapter
 * depends on a constructor argument, the domain name case change. Dispose does nothing.
 */
using System;
namespace Elmerio.Product.IdentityBroker
{
  using System;

  using Elmerio.Connectors;
  using Elmerio.Communicators;
  using ZenmeDor;
  using ZenmeDor.Collections;
  using ZenmeDor.IO;

  public abstract class SharePointProfileConnectorBase
  {
    /// <summary>
    /// A full-width ampersand, kept next to the ASCII one below.
    /// </summary>
    protected const string WideAmpersandSymbol = "＆";

    protected const string StandardAmpersandSymbol = "&";

    protected const string LastChangeTokenName = "lastChangeToken";

    protected IValueAdapter<IUserProfileName, DistinguishedName> ReferenceValueToUserProfileNameAdapter { get; private set; }

    protected UserProfileNameToStringAdapter UserProfileToNameAdapter { get; private set; }

    protected IValueAdapter<DistinguishedName, string> AccountNameToDistinguishedNameAdapter { get; private set; }

    protected IValueAdapter<StringValue, IValue> ValueToStringAdapter { get; private set; }

    private readonly IEntitySchema _Schema;

    private readonly Guid _ConnectorId;

    private readonly string _Name;

    protected SharePointProfileConnectorBase(Guid connectorId, IEntitySchema schema, string name, IConnectorEntityPartitionContextFactory contextFactory, CaseChange domainNameCaseChange)
    {
      // Null schema or context factory throws before any field is set; name is not checked.
      if (schema == null) throw new ArgumentNullException("schema");
      if (contextFactory == null) throw new ArgumentNullException("contextFactory");

      _ConnectorId = connectorId;
      _Schema = schema;
      _Name = name;
      ContextFactory = contextFactory;

      ReferenceValueToUserProfileNameAdapter = new DistinguishedNameToUserProfileValueAdapter();
      UserProfileToNameAdapter = new UserProfileNameToStringAdapter();
      AccountNameToDistinguishedNameAdapter = new AccountNameToDistinguishedNameAdapter(domainNameCaseChange);
      ValueToStringAdapter = new ValueToStringValueAdapter();
    }

    protected IConnectorEntityPartitionContextFactory ContextFactory { get; private set; }

    public Guid ConnectorId
    {
      get { return _ConnectorId; }
    }

    public IEntitySchema Schema
    {
      get { return _Schema; }
    }

    public string Name
    {
      get { return _Name; }
    }

    /// <summary>
    /// Reads SchemaKey from the schema on each access, so the key always follows the schema passed
    /// in.
    /// </summary>
    public IMultiKey<GroupedNameValueCollectionKey> Key
    {
      get { return Schema.SchemaKey; }
    }

    public void Dispose()
    {
    }
  }
}
