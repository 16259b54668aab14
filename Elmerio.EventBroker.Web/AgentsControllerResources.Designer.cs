namespace Elmerio.EventBroker.Web {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AgentsControllerResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AgentsControllerResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.EventBroker.Web.Extensions.AgentsControllerResources", typeof(AgentsControllerResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ADAgentAnonymousName {
            get {
                return ResourceManager.GetString("ADAgentAnonymousName", resourceCulture);
            }
        }
        
        public static string ADAgentAuthenticationDescription {
            get {
                return ResourceManager.GetString("ADAgentAuthenticationDescription", resourceCulture);
            }
        }
        
        public static string ADAgentAuthenticationName {
            get {
                return ResourceManager.GetString("ADAgentAuthenticationName", resourceCulture);
            }
        }
        
        public static string ADAgentAuthenticationPredefinedSelectionDescription {
            get {
                return ResourceManager.GetString("ADAgentAuthenticationPredefinedSelectionDescription", resourceCulture);
            }
        }
        
        public static string ADAgentBasicAuthenticationName {
            get {
                return ResourceManager.GetString("ADAgentBasicAuthenticationName", resourceCulture);
            }
        }
        
        public static string ADAgentConfirmationPasswordDescription {
            get {
                return ResourceManager.GetString("ADAgentConfirmationPasswordDescription", resourceCulture);
            }
        }
        
        public static string ADAgentConfirmationPasswordName {
            get {
                return ResourceManager.GetString("ADAgentConfirmationPasswordName", resourceCulture);
            }
        }
        
        public static string ADAgentCredentialsFieldsetText {
            get {
                return ResourceManager.GetString("ADAgentCredentialsFieldsetText", resourceCulture);
            }
        }
        
        public static string ADAgentDisplayNameText {
            get {
                return ResourceManager.GetString("ADAgentDisplayNameText", resourceCulture);
            }
        }
        
        public static string ADAgentNameDescription {
            get {
                return ResourceManager.GetString("ADAgentNameDescription", resourceCulture);
            }
        }
        
        public static string ADAgentNameName {
            get {
                return ResourceManager.GetString("ADAgentNameName", resourceCulture);
            }
        }
        
        public static string ADAgentPasswordDescription {
            get {
                return ResourceManager.GetString("ADAgentPasswordDescription", resourceCulture);
            }
        }
        
        public static string ADAgentPasswordName {
            get {
                return ResourceManager.GetString("ADAgentPasswordName", resourceCulture);
            }
        }
        
        public static string ADAgentSealingAuthenticationName {
            get {
                return ResourceManager.GetString("ADAgentSealingAuthenticationName", resourceCulture);
            }
        }
        
        public static string ADAgentSecureAuthenticationName {
            get {
                return ResourceManager.GetString("ADAgentSecureAuthenticationName", resourceCulture);
            }
        }
        
        public static string ADAgentServerNameDescription {
            get {
                return ResourceManager.GetString("ADAgentServerNameDescription", resourceCulture);
            }
        }
        
        public static string ADAgentServerNameName {
            get {
                return ResourceManager.GetString("ADAgentServerNameName", resourceCulture);
            }
        }
        
        public static string ADAgentSigningAuthenticationName {
            get {
                return ResourceManager.GetString("ADAgentSigningAuthenticationName", resourceCulture);
            }
        }
        
        public static string ADAgentSSLAuthenticationName {
            get {
                return ResourceManager.GetString("ADAgentSSLAuthenticationName", resourceCulture);
            }
        }
        
        public static string ADAgentUseRecommendedAuthenticationOptionsDescription {
            get {
                return ResourceManager.GetString("ADAgentUseRecommendedAuthenticationOptionsDescription", resourceCulture);
            }
        }
        
        public static string ADAgentUseRecommendedAuthenticationOptionsName {
            get {
                return ResourceManager.GetString("ADAgentUseRecommendedAuthenticationOptionsName", resourceCulture);
            }
        }
        
        public static string ADAgentUsernameDescription {
            get {
                return ResourceManager.GetString("ADAgentUsernameDescription", resourceCulture);
            }
        }
        
        public static string ADAgentUsernameName {
            get {
                return ResourceManager.GetString("ADAgentUsernameName", resourceCulture);
            }
        }
        
        public static string AgentCreateIdUnknownMessage {
            get {
                return ResourceManager.GetString("AgentCreateIdUnknownMessage", resourceCulture);
            }
        }
        
        public static string AgentDeleteName {
            get {
                return ResourceManager.GetString("AgentDeleteName", resourceCulture);
            }
        }
        
        public static string AgentNonExistantTemplate {
            get {
                return ResourceManager.GetString("AgentNonExistantTemplate", resourceCulture);
            }
        }
        
        public static string AgentPageHeading {
            get {
                return ResourceManager.GetString("AgentPageHeading", resourceCulture);
            }
        }
        
        public static string AgentsNotProvided {
            get {
                return ResourceManager.GetString("AgentsNotProvided", resourceCulture);
            }
        }
        
        public static string CreateAgentHeadingTemplate {
            get {
                return ResourceManager.GetString("CreateAgentHeadingTemplate", resourceCulture);
            }
        }
        
        public static string CreateAgentNameTemplate {
            get {
                return ResourceManager.GetString("CreateAgentNameTemplate", resourceCulture);
            }
        }
        
        public static string CreateCreateNewAgentHeading {
            get {
                return ResourceManager.GetString("CreateCreateNewAgentHeading", resourceCulture);
            }
        }
        
        public static string FIMAgentConfirmationPasswordDescription {
            get {
                return ResourceManager.GetString("FIMAgentConfirmationPasswordDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentConfirmationPasswordName {
            get {
                return ResourceManager.GetString("FIMAgentConfirmationPasswordName", resourceCulture);
            }
        }
        
        public static string FIMAgentConnectionStringDescription {
            get {
                return ResourceManager.GetString("FIMAgentConnectionStringDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentConnectionStringName {
            get {
                return ResourceManager.GetString("FIMAgentConnectionStringName", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabaseConnectionDetailsText {
            get {
                return ResourceManager.GetString("FIMAgentDatabaseConnectionDetailsText", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabaseNameDescription {
            get {
                return ResourceManager.GetString("FIMAgentDatabaseNameDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabaseNameName {
            get {
                return ResourceManager.GetString("FIMAgentDatabaseNameName", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabasePasswordDescription {
            get {
                return ResourceManager.GetString("FIMAgentDatabasePasswordDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabasePasswordName {
            get {
                return ResourceManager.GetString("FIMAgentDatabasePasswordName", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabaseServerNameDescription {
            get {
                return ResourceManager.GetString("FIMAgentDatabaseServerNameDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabaseServerNameName {
            get {
                return ResourceManager.GetString("FIMAgentDatabaseServerNameName", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabaseUsernameDescription {
            get {
                return ResourceManager.GetString("FIMAgentDatabaseUsernameDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentDatabaseUsernameName {
            get {
                return ResourceManager.GetString("FIMAgentDatabaseUsernameName", resourceCulture);
            }
        }
        
        public static string FIMAgentDisplayNameText {
            get {
                return ResourceManager.GetString("FIMAgentDisplayNameText", resourceCulture);
            }
        }
        
        public static string FIMAgentErrorMessage {
            get {
                return ResourceManager.GetString("FIMAgentErrorMessage", resourceCulture);
            }
        }
        
        public static string FIMAgentIsLocalInstanceDescription {
            get {
                return ResourceManager.GetString("FIMAgentIsLocalInstanceDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentIsLocalInstanceName {
            get {
                return ResourceManager.GetString("FIMAgentIsLocalInstanceName", resourceCulture);
            }
        }
        
        public static string FIMAgentIsLocalInstanceNoName {
            get {
                return ResourceManager.GetString("FIMAgentIsLocalInstanceNoName", resourceCulture);
            }
        }
        
        public static string FIMAgentIsLocalInstanceYesName {
            get {
                return ResourceManager.GetString("FIMAgentIsLocalInstanceYesName", resourceCulture);
            }
        }
        
        public static string FIMAgentNameDescription {
            get {
                return ResourceManager.GetString("FIMAgentNameDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentNameName {
            get {
                return ResourceManager.GetString("FIMAgentNameName", resourceCulture);
            }
        }
        
        public static string FIMAgentPasswordDescription {
            get {
                return ResourceManager.GetString("FIMAgentPasswordDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentPasswordName {
            get {
                return ResourceManager.GetString("FIMAgentPasswordName", resourceCulture);
            }
        }
        
        public static string FIMAgentServerDescription {
            get {
                return ResourceManager.GetString("FIMAgentServerDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentServerName {
            get {
                return ResourceManager.GetString("FIMAgentServerName", resourceCulture);
            }
        }
        
        public static string FIMAgentStandardConnectionDetailsText {
            get {
                return ResourceManager.GetString("FIMAgentStandardConnectionDetailsText", resourceCulture);
            }
        }
        
        public static string FIMAgentSuccessStatusesDescription {
            get {
                return ResourceManager.GetString("FIMAgentSuccessStatusesDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentSuccessStatusesName {
            get {
                return ResourceManager.GetString("FIMAgentSuccessStatusesName", resourceCulture);
            }
        }
        
        public static string FIMAgentUseConnectionDetailsForDatabaseDescription {
            get {
                return ResourceManager.GetString("FIMAgentUseConnectionDetailsForDatabaseDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentUseConnectionDetailsForDatabaseName {
            get {
                return ResourceManager.GetString("FIMAgentUseConnectionDetailsForDatabaseName", resourceCulture);
            }
        }
        
        public static string FIMAgentUseConnectionDetailsForDatabaseNoName {
            get {
                return ResourceManager.GetString("FIMAgentUseConnectionDetailsForDatabaseNoName", resourceCulture);
            }
        }
        
        public static string FIMAgentUseConnectionDetailsForDatabaseYesName {
            get {
                return ResourceManager.GetString("FIMAgentUseConnectionDetailsForDatabaseYesName", resourceCulture);
            }
        }
        
        public static string FIMAgentUsernameDescription {
            get {
                return ResourceManager.GetString("FIMAgentUsernameDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentUsernameName {
            get {
                return ResourceManager.GetString("FIMAgentUsernameName", resourceCulture);
            }
        }
        
        public static string FIMAgentUseSqlAuthenticationDescription {
            get {
                return ResourceManager.GetString("FIMAgentUseSqlAuthenticationDescription", resourceCulture);
            }
        }
        
        public static string FIMAgentUseSqlAuthenticationName {
            get {
                return ResourceManager.GetString("FIMAgentUseSqlAuthenticationName", resourceCulture);
            }
        }
        
        public static string FIMAgentUseSqlAuthenticationNoName {
            get {
                return ResourceManager.GetString("FIMAgentUseSqlAuthenticationNoName", resourceCulture);
            }
        }
        
        public static string FIMAgentUseSqlAuthenticationYesName {
            get {
                return ResourceManager.GetString("FIMAgentUseSqlAuthenticationYesName", resourceCulture);
            }
        }
        
        public static string IdBAgentChangesEndpointConfigurationDescription {
            get {
                return ResourceManager.GetString("IdBAgentChangesEndpointConfigurationDescription", resourceCulture);
            }
        }
        
        public static string IdBAgentChangesEndpointConfigurationName {
            get {
                return ResourceManager.GetString("IdBAgentChangesEndpointConfigurationName", resourceCulture);
            }
        }
        
        public static string IdBAgentConfigurationFieldsetText {
            get {
                return ResourceManager.GetString("IdBAgentConfigurationFieldsetText", resourceCulture);
            }
        }
        
        public static string IdBAgentDisplayNameText {
            get {
                return ResourceManager.GetString("IdBAgentDisplayNameText", resourceCulture);
            }
        }
        
        public static string IdBAgentEndpointAddressDescription {
            get {
                return ResourceManager.GetString("IdBAgentEndpointAddressDescription", resourceCulture);
            }
        }
        
        public static string IdBAgentEndpointAddressName {
            get {
                return ResourceManager.GetString("IdBAgentEndpointAddressName", resourceCulture);
            }
        }
        
        public static string IdBAgentManagementStudioEndpointConfigurationDescription {
            get {
                return ResourceManager.GetString("IdBAgentManagementStudioEndpointConfigurationDescription", resourceCulture);
            }
        }
        
        public static string IdBAgentManagementStudioEndpointConfigurationName {
            get {
                return ResourceManager.GetString("IdBAgentManagementStudioEndpointConfigurationName", resourceCulture);
            }
        }
        
        public static string IdBAgentNameDescription {
            get {
                return ResourceManager.GetString("IdBAgentNameDescription", resourceCulture);
            }
        }
        
        public static string IdBAgentNameName {
            get {
                return ResourceManager.GetString("IdBAgentNameName", resourceCulture);
            }
        }
        
        public static string IndexAgentNameColumnHeaderText {
            get {
                return ResourceManager.GetString("IndexAgentNameColumnHeaderText", resourceCulture);
            }
        }
        
        public static string IndexAutoConfigureForFIMAgentAlt {
            get {
                return ResourceManager.GetString("IndexAutoConfigureForFIMAgentAlt", resourceCulture);
            }
        }
        
        public static string IndexAutoConfigureForFIMAgentConfirmationMessage {
            get {
                return ResourceManager.GetString("IndexAutoConfigureForFIMAgentConfirmationMessage", resourceCulture);
            }
        }
        
        public static string IndexAutoConfigureForFIMAgentDialogHeading {
            get {
                return ResourceManager.GetString("IndexAutoConfigureForFIMAgentDialogHeading", resourceCulture);
            }
        }
        
        public static string IndexCreateAgentDropDownButtonText {
            get {
                return ResourceManager.GetString("IndexCreateAgentDropDownButtonText", resourceCulture);
            }
        }
        
        public static string IndexCreateAgentDropDownName {
            get {
                return ResourceManager.GetString("IndexCreateAgentDropDownName", resourceCulture);
            }
        }
        
        public static string IndexCurrentAgentsHeading {
            get {
                return ResourceManager.GetString("IndexCurrentAgentsHeading", resourceCulture);
            }
        }
        
        public static string IndexDeleteAgentColumnHeader {
            get {
                return ResourceManager.GetString("IndexDeleteAgentColumnHeader", resourceCulture);
            }
        }
        
        public static string IndexEditAgentAlt {
            get {
                return ResourceManager.GetString("IndexEditAgentAlt", resourceCulture);
            }
        }
        
        public static string IndexEditAgentColumnHeader {
            get {
                return ResourceManager.GetString("IndexEditAgentColumnHeader", resourceCulture);
            }
        }
        
        public static string IndexNoAgentsMessage {
            get {
                return ResourceManager.GetString("IndexNoAgentsMessage", resourceCulture);
            }
        }
        
        public static string IndexRefreshAgentAlt {
            get {
                return ResourceManager.GetString("IndexRefreshAgentAlt", resourceCulture);
            }
        }
        
        public static string IndexRemoveAgentAlt {
            get {
                return ResourceManager.GetString("IndexRemoveAgentAlt", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentAuthenticationDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentAuthenticationDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentAuthenticationName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentAuthenticationName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentCertificateFieldsetText {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentCertificateFieldsetText", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentCertificatePasswordDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentCertificatePasswordDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentCertificatePasswordName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentCertificatePasswordName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentCertificatePathDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentCertificatePathDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentCertificatePathName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentCertificatePathName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentConfirmCertificatePasswordDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentConfirmCertificatePasswordDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentConfirmCertificatePasswordName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentConfirmCertificatePasswordName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentConfirmPasswordDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentConfirmPasswordDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentConfirmPasswordName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentConfirmPasswordName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentCredentialsFieldsetText {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentCredentialsFieldsetText", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentDisplayNameText {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentDisplayNameText", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentNameDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentNameDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentNameName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentNameName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentPasswordDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentPasswordDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentPasswordName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentPasswordName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentServerDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentServerDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentServerName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentServerName", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentServerSettingsFieldsetText {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentServerSettingsFieldsetText", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentUsernameDescription {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentUsernameDescription", resourceCulture);
            }
        }
        
        public static string LDAPDirectoryAgentUsernameName {
            get {
                return ResourceManager.GetString("LDAPDirectoryAgentUsernameName", resourceCulture);
            }
        }
        
        public static string ModifyOperationInvalidValueTemplate {
            get {
                return ResourceManager.GetString("ModifyOperationInvalidValueTemplate", resourceCulture);
            }
        }
        
        public static string SQLServerAgentConnectionDetailsFieldsetText {
            get {
                return ResourceManager.GetString("SQLServerAgentConnectionDetailsFieldsetText", resourceCulture);
            }
        }
        
        public static string SqlServerAgentConnectionStringDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentConnectionStringDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentConnectionStringName {
            get {
                return ResourceManager.GetString("SqlServerAgentConnectionStringName", resourceCulture);
            }
        }
        
        public static string SQLServerAgentCredentialsFieldsetText {
            get {
                return ResourceManager.GetString("SQLServerAgentCredentialsFieldsetText", resourceCulture);
            }
        }
        
        public static string SqlServerAgentDatabaseNameDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentDatabaseNameDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentDatabaseNameName {
            get {
                return ResourceManager.GetString("SqlServerAgentDatabaseNameName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentDisplayNameText {
            get {
                return ResourceManager.GetString("SqlServerAgentDisplayNameText", resourceCulture);
            }
        }
        
        public static string SqlServerAgentNameDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentNameDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentNameName {
            get {
                return ResourceManager.GetString("SqlServerAgentNameName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentPasswordDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentPasswordDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentPasswordName {
            get {
                return ResourceManager.GetString("SqlServerAgentPasswordName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentServerDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentServerDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentServerName {
            get {
                return ResourceManager.GetString("SqlServerAgentServerName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentTimeoutNotANumberErrorMessage {
            get {
                return ResourceManager.GetString("SqlServerAgentTimeoutNotANumberErrorMessage", resourceCulture);
            }
        }
        
        public static string SqlServerAgentUseConnectionDetailsForDatabaseDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentUseConnectionDetailsForDatabaseDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentUseConnectionDetailsForDatabaseName {
            get {
                return ResourceManager.GetString("SqlServerAgentUseConnectionDetailsForDatabaseName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentUseConnectionDetailsForDatabaseNoName {
            get {
                return ResourceManager.GetString("SqlServerAgentUseConnectionDetailsForDatabaseNoName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentUseConnectionDetailsForDatabaseYesName {
            get {
                return ResourceManager.GetString("SqlServerAgentUseConnectionDetailsForDatabaseYesName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentUsernameDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentUsernameDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentUsernameName {
            get {
                return ResourceManager.GetString("SqlServerAgentUsernameName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentWindowsAuthenticationDescription {
            get {
                return ResourceManager.GetString("SqlServerAgentWindowsAuthenticationDescription", resourceCulture);
            }
        }
        
        public static string SqlServerAgentWindowsAuthenticationName {
            get {
                return ResourceManager.GetString("SqlServerAgentWindowsAuthenticationName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentWindowsAuthNoName {
            get {
                return ResourceManager.GetString("SqlServerAgentWindowsAuthNoName", resourceCulture);
            }
        }
        
        public static string SqlServerAgentWindowsAuthYesName {
            get {
                return ResourceManager.GetString("SqlServerAgentWindowsAuthYesName", resourceCulture);
            }
        }
    }
}
