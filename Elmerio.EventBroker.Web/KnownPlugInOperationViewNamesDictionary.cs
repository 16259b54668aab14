namespace Elmerio.EventBroker.Web
{
    using System.Collections.Generic;

    /// <summary>
    /// Known PlugIn operation GET methods.
    /// Used to determine the methods required to render each operationViewInformation when rendering the OperationList.
    /// </summary>
    /// <remarks>This must be a 1-1 mapping between PlugInName and the GET method to return a configured operation view for that PlugIn.</remarks>
    public class KnownPlugInOperationViewNamesDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Initializes a new instance of the KnownPlugInOperationViewNamesDictionary class.
        /// </summary>
        public KnownPlugInOperationViewNamesDictionary()
        {
            // Each key must equal a plug-in's PlugInName exactly. The default comparer is ordinal
            // and case-sensitive, and Add throws ArgumentException on a repeated key, so a
            // duplicate line fails when the dictionary is built.
            Add("Elmerio.EventBroker.PlugIn.RunProfile", "CreateRunProfileOperation");
            Add("Elmerio.EventBroker.PlugIn.ADChanges", "CreateADChangesPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.ADCommit", "CreateADCommitPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.ADSyncChanges", "CreateADSyncChangesPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.ADSyncCommit", "CreateADSyncCommitPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.ClearRunHistory", "CreateClearRunHistoryPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.FileChanges", "CreateFileChangesPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.FileCommit", "CreateFileCommitPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.IdentityBroker", "CreateIdentityBrokerChangesPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.OpenLDAPChanges", "CreateOpenLDAPChangesPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.OpenLDAPCommit", "CreateOpenLDAPCommitPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.Outgoing", "CreateOutgoingPendingPlugInOperation");
            // PowerShellFunction and PowerShell need separate entries: the function view derives
            // from the PowerShell view but overrides PlugInName, so each name needs its own
            // method.
            Add("Elmerio.EventBroker.PlugIn.PowerShellFunction", "CreatePowershellFunctionPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.PowerShell", "CreatePowershellPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.SQLServerChanges", "CreateSQLServerChangesPlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.SQLServerExecute", "CreateSQLServerExecutePlugInOperation");
            Add("Elmerio.EventBroker.PlugIn.Test", "CreateTestPlugInOperation");
        }
    }
}
