/*
 * Defines the dotted identifier strings of event broker plug-ins as constants, each built from the
 * common Elmerio.EventBroker.PlugIn prefix plus a short suffix.
 */
namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Seventeen constants, one more than PlugInDisplayNames, because RunProfilePlugInName has no
    /// display label there.
    /// </summary>
    public static class PlugInNames
    {
        /// <summary>
        /// Every value here is non-empty, so any of them passes the check in the
        /// EventBrokerPlugInOperationAttributeBase constructor.
        /// </summary>
        public const string ADChangesPlugInName = "Elmerio.EventBroker.PlugIn.ADChanges";
        public const string ADCommitChangesPlugInName = "Elmerio.EventBroker.PlugIn.ADCommit";
        public const string ADSyncChangesPlugInName = "Elmerio.EventBroker.PlugIn.ADSyncChanges";
        public const string ADSyncCommitPlugInName = "Elmerio.EventBroker.PlugIn.ADSyncCommit";
        public const string ClearRunHistoryPlugInName = "Elmerio.EventBroker.PlugIn.ClearRunHistory";
        public const string FileChangesPlugInName = "Elmerio.EventBroker.PlugIn.FileChanges";
        public const string FileCommitPlugInName = "Elmerio.EventBroker.PlugIn.FileCommit";
        public const string IdentityBrokerPlugInName = "Elmerio.EventBroker.PlugIn.IdentityBroker";
        /// <summary>
        /// The identifier keeps the OpenLDAP suffix while its display label reads LDAP Directory.
        /// </summary>
        public const string OpenLDAPChangesPlugInName = "Elmerio.EventBroker.PlugIn.OpenLDAPChanges";
        public const string OpenLDAPCommitPlugInName = "Elmerio.EventBroker.PlugIn.OpenLDAPCommit";
        /// <summary>
        /// The suffix is Outgoing, not OutgoingPending as the constant name suggests.
        /// </summary>
        public const string OutgoingPendingPlugInName = "Elmerio.EventBroker.PlugIn.Outgoing";
        public const string PowerShellPlugInName = "Elmerio.EventBroker.PlugIn.PowerShell";
        public const string PowerShellFunctionPlugInName = "Elmerio.EventBroker.PlugIn.PowerShellFunction";
        public const string RunProfilePlugInName = "Elmerio.EventBroker.PlugIn.RunProfile";
        public const string SQLServerExecutePlugInName = "Elmerio.EventBroker.PlugIn.SQLServerExecute";
        public const string SQLServerChangesPlugInName = "Elmerio.EventBroker.PlugIn.SQLServerChanges";
        public const string TestPlugInName = "Elmerio.EventBroker.PlugIn.Test";
    }
}
