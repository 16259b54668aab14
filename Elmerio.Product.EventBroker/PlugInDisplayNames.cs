/*
 * Keeps the human-readable labels for event broker plug-ins as compile-time string constants, one
 * per plug-in kind, alongside the identifier strings in PlugInNames.
 */
namespace Elmerio.Product.EventBroker
{
    public static class PlugInDisplayNames
    {
        /// <summary>
        /// Each constant pairs by name prefix with a PlugInNames constant; being const, its value
        /// is compiled into callers, so changing it requires rebuilding them.
        /// </summary>
        public const string ADChangesDisplayName = "Active Directory Changes";
        public const string ADCommitChangesDisplayName = "Active Directory Commit";
        public const string ADSyncChangesDisplayName = "Active Directory Sync Changes";
        public const string ADSyncCommitDisplayName = "Active Directory Sync Commit";
        public const string ClearRunHistoryDisplayName = "Clear Run History";
        public const string FileChangesDisplayName = "File Changes";
        public const string FileCommitDisplayName = "File Commit";
        public const string IdentityBrokerDisplayName = "Identity Broker Changes";
        /// <summary>
        /// The OpenLDAP constants show the broader label LDAP Directory.
        /// </summary>
        public const string OpenLDAPChangesDisplayName = "LDAP Directory Changes";
        public const string OpenLDAPCommitDisplayName = "LDAP Directory Commit";
        /// <summary>
        /// This label belongs to the OutgoingPending constant.
        /// </summary>
        public const string OutgoingPendingDisplayName = "Outgoing Changes";
        public const string PowerShellDisplayName = "PowerShell Execute";
        public const string PowerShellFunctionDisplayName = "PowerShell Functions";
        public const string SQLServerExecuteDisplayName = "SQL Server Execute";
        public const string SQLServerChangesDisplayName = "SQL Server Changes";
        public const string TestDisplayName = "Test";
    }
}
