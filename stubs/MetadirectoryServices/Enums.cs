// Stand-in for the enumerations of Microsoft.MetadirectoryServices (MIM ECMA2) that the FIM LDAP connector uses.
namespace Microsoft.MetadirectoryServices
{
    /// <summary>
    /// The data type of a connector space attribute.
    /// </summary>
    public enum AttributeType
    {
        String,
        Integer,
        Reference,
        Binary,
        Boolean
    }

    /// <summary>
    /// The directions an attribute flows in.
    /// </summary>
    public enum AttributeOperation
    {
        ImportExport,
        ImportOnly,
        ExportOnly
    }

    /// <summary>
    /// What happens to an object in a change.
    /// </summary>
    public enum ObjectModificationType
    {
        Unconfigured,
        Add,
        Replace,
        Update,
        Delete
    }

    /// <summary>
    /// What happens to an attribute in a change.
    /// </summary>
    public enum AttributeModificationType
    {
        Unconfigured,
        Add,
        Replace,
        Update,
        Delete
    }

    /// <summary>
    /// What happens to one value of an attribute.
    /// </summary>
    public enum ValueModificationType
    {
        Unconfigured,
        Add,
        Delete
    }

    /// <summary>
    /// The kind of import run.
    /// </summary>
    public enum OperationType
    {
        Full,
        Delta
    }

    /// <summary>
    /// The configuration pages the host asks parameters for.
    /// </summary>
    public enum ConfigParameterPage
    {
        Connectivity,
        Global,
        Partition,
        RunStep,
        Schema
    }

    /// <summary>
    /// The outcome of a parameter validation.
    /// </summary>
    public enum ParameterValidationResultCode
    {
        Success,
        Failure
    }

    /// <summary>
    /// Import errors a management agent reports on an entry.
    /// </summary>
    public enum MAImportError
    {
        Success,
        HierarchyNotFound
    }

    /// <summary>
    /// Export errors a management agent reports on an entry.
    /// </summary>
    public enum MAExportError
    {
        Success,
        ObjectNotFound,
        DuplicateObject,
        UnexpectedError
    }

    /// <summary>
    /// Whether a password connection is secure.
    /// </summary>
    public enum ConnectionSecurityLevel
    {
        NotSecure,
        Secure
    }

    /// <summary>
    /// Options of a password set.
    /// </summary>
    public enum PasswordOptions
    {
        None = 0
    }

    /// <summary>
    /// The form of distinguished names the agent uses.
    /// </summary>
    public enum MADistinguishedNameStyle
    {
        None,
        Ldap
    }

    /// <summary>
    /// The form of export the agent accepts.
    /// </summary>
    public enum MAExportType
    {
        AttributeUpdate
    }

    /// <summary>
    /// Normalisations the host applies to anchors.
    /// </summary>
    public enum MANormalizations
    {
        None = 0
    }

    /// <summary>
    /// How the agent confirms exported objects.
    /// </summary>
    public enum MAObjectConfirmation
    {
        Normal
    }
}
