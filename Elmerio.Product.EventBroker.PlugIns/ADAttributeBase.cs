using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADAttributeBase"/> type.
  /// </summary>       
  public abstract class ADAttributeBase : PlugInAttributeBase
  {
    /// <summary>
    /// The default filter for searching for active user accounts.
    /// </summary>
    protected const string DefaultFilter = "(&(objectClass=user)(objectCategory=person))";

    /// <summary>
    /// The default filter for searching for deleted (tombstoned) user accounts.
    /// </summary>
    protected const string DefaultTombstoneFilter = "(&(isDeleted=true)(objectClass=user))";


    /// <summary>
    /// Represents the name of the <see cref="ADElementName"/> Xml attribute value.
    /// </summary>
    protected static readonly XName ADElementName = "ADChanges";

    /// <summary>
    /// Represents the name of the <see cref="ADSyncElementName"/> Xml attribute value.
    /// </summary>
    protected static readonly XName ADSyncElementName = "ADSyncChanges";

    /// <summary>
    /// Represents the name of the <see cref="CommitADChangesElementName"/> Xml attribute value.
    /// </summary>
    protected static readonly XName CommitADChangesElementName = "CommitADChanges";

    /// <summary>
    /// Represents the name of the <see cref="CheckTombstoneAttributeName"/> Xml attribute value.
    /// </summary>
    protected static readonly XName CheckTombstoneAttributeName = "checkTombstone";

    /// <summary>
    /// Represents the name of the <see cref="TombstoneFilterElementName"/> Xml attribute value.
    /// </summary>
    protected static readonly XName TombstoneFilterElementName = "TombstoneFilter";

    /// <summary>
    /// Represents the name of the <see cref="FilterElementName"/> Xml attribute value.
    /// </summary>
    protected static readonly XName FilterElementName = "Filter";

    /// <summary>
    /// Represents the name of the <see cref="OuNameAttributeName"/> Xml attribute value.
    /// </summary>
    protected static readonly XName OuNameAttributeName = "ouName";
  }
}
