/*
 * Gathers in one place the strings that name the view for creating each kind of plug-in operation,
 * so every caller uses the same spelling. Constant names end in either View or ViewName, but only
 * the string values are looked up.
 */
namespace Elmerio.EventBroker.Web
{
    public static class PlugInViewNames
    {
        public const string CreateADChangesPlugInView = "CreateADChangesPlugInOperation";
        public const string CreateADCommitPlugInView = "CreateADCommitPlugInOperation";
        public const string CreateADSyncChangesPlugInView = "CreateADSyncChangesPlugInOperation";
        public const string CreateADSyncCommitPlugInView = "CreateADSyncCommitPlugInOperation"; 
        public const string CreateClearRunHistoryPlugInView = "CreateClearRunHistoryPlugInOperation";
        public const string CreateFileChangesPlugInViewName = "CreateFileChangesPlugInOperation";
        public const string CreateFileCommitPlugInViewName = "CreateFileCommitPlugInOperation";
        public const string CreateIdentityBrokerChangesPlugInViewName = "CreateIdentityBrokerChangesPlugInOperation";
        /// <summary>
        /// The values spell it Powershell while the constant names use PowerShell. Callers see only
        /// the value, so its exact casing matters.
        /// </summary>
        public const string CreatePowerShellFunctionPlugInViewName = "CreatePowershellFunctionPlugInOperation";
        public const string CreatePowerShellPlugInView = "CreatePowershellPlugInOperation";
        public const string CreateSQLServerChangesPlugInViewName = "CreateSQLServerChangesPlugInOperation";
        public const string CreateSQLServerExecutePlugInViewName = "CreateSQLServerExecutePlugInOperation";
        public const string CreateTestPlugInViewName = "CreateTestPlugInOperation";
        public const string CreateOpenLDAPChangesPlugInViewName = "CreateOpenLDAPChangesPlugInOperation";
        public const string CreateOpenLDAPCommitPlugInViewName = "CreateOpenLDAPCommitPlugInOperation";
        /// <summary>
        /// Unlike its neighbours, this value has no PlugIn part, so it cannot be built by the same
        /// name pattern.
        /// </summary>
        public const string CreateRunProfileOperationViewName = "CreateRunProfileOperation";
        public const string CreateOutgoingPendingPlugInViewName = "CreateOutgoingPendingPlugInOperation";
    }
}
