namespace Elmerio.Connect.Web.Extensions {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AboutControllerResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AboutControllerResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Connect.Web.Extensions.AboutControllerResources", typeof(AboutControllerResources).Assembly);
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
        
        public static string AboutPageHeading {
            get {
                return ResourceManager.GetString("AboutPageHeading", resourceCulture);
            }
        }
        
        public static string AboutTitle {
            get {
                return ResourceManager.GetString("AboutTitle", resourceCulture);
            }
        }
        
        public static string AcknowledgementsHeading {
            get {
                return ResourceManager.GetString("AcknowledgementsHeading", resourceCulture);
            }
        }
        
        public static string BootstrapAddressText {
            get {
                return ResourceManager.GetString("BootstrapAddressText", resourceCulture);
            }
        }
        
        public static string BootstrapHeading {
            get {
                return ResourceManager.GetString("BootstrapHeading", resourceCulture);
            }
        }
        
        public static string BootstrapLicenseTypeText {
            get {
                return ResourceManager.GetString("BootstrapLicenseTypeText", resourceCulture);
            }
        }
        
        public static string BootstrapLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("BootstrapLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string BootstrapUrlText {
            get {
                return ResourceManager.GetString("BootstrapUrlText", resourceCulture);
            }
        }
        
        public static string CassiniDevAddressText {
            get {
                return ResourceManager.GetString("CassiniDevAddressText", resourceCulture);
            }
        }
        
        public static string CassiniDevHeading {
            get {
                return ResourceManager.GetString("CassiniDevHeading", resourceCulture);
            }
        }
        
        public static string CassiniDevLicenseTypeText {
            get {
                return ResourceManager.GetString("CassiniDevLicenseTypeText", resourceCulture);
            }
        }
        
        public static string CassiniDevLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("CassiniDevLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string CassiniDevUrlText {
            get {
                return ResourceManager.GetString("CassiniDevUrlText", resourceCulture);
            }
        }
        
        public static string ChosenAddressText {
            get {
                return ResourceManager.GetString("ChosenAddressText", resourceCulture);
            }
        }
        
        public static string ChosenHeading {
            get {
                return ResourceManager.GetString("ChosenHeading", resourceCulture);
            }
        }
        
        public static string ChosenLicenseTypeText {
            get {
                return ResourceManager.GetString("ChosenLicenseTypeText", resourceCulture);
            }
        }
        
        public static string ChosenLicenseUrlText {
            get {
                return ResourceManager.GetString("ChosenLicenseUrlText", resourceCulture);
            }
        }
        
        public static string ChosenUrlText {
            get {
                return ResourceManager.GetString("ChosenUrlText", resourceCulture);
            }
        }
        
        public static string CodeMirrorAddressText {
            get {
                return ResourceManager.GetString("CodeMirrorAddressText", resourceCulture);
            }
        }
        
        public static string CodeMirrorHeading {
            get {
                return ResourceManager.GetString("CodeMirrorHeading", resourceCulture);
            }
        }
        
        public static string CodeMirrorLicenseText {
            get {
                return ResourceManager.GetString("CodeMirrorLicenseText", resourceCulture);
            }
        }
        
        public static string CodeMirrorLicenseTypeText {
            get {
                return ResourceManager.GetString("CodeMirrorLicenseTypeText", resourceCulture);
            }
        }
        
        public static string CodeMirrorUrlText {
            get {
                return ResourceManager.GetString("CodeMirrorUrlText", resourceCulture);
            }
        }
        
        public static string CollapseSectionHint {
            get {
                return ResourceManager.GetString("CollapseSectionHint", resourceCulture);
            }
        }
        
        public static string CompanyNameName {
            get {
                return ResourceManager.GetString("CompanyNameName", resourceCulture);
            }
        }
        
        public static string ContactEmailAddressName {
            get {
                return ResourceManager.GetString("ContactEmailAddressName", resourceCulture);
            }
        }
        
        public static string ContactNameName {
            get {
                return ResourceManager.GetString("ContactNameName", resourceCulture);
            }
        }
        
        public static string DataTablesAddressText {
            get {
                return ResourceManager.GetString("DataTablesAddressText", resourceCulture);
            }
        }
        
        public static string DataTablesHeading {
            get {
                return ResourceManager.GetString("DataTablesHeading", resourceCulture);
            }
        }
        
        public static string DataTablesLicenseTypeText {
            get {
                return ResourceManager.GetString("DataTablesLicenseTypeText", resourceCulture);
            }
        }
        
        public static string DataTablesLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("DataTablesLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string DataTablesUrlText {
            get {
                return ResourceManager.GetString("DataTablesUrlText", resourceCulture);
            }
        }
        
        public static string EnterFileMessage {
            get {
                return ResourceManager.GetString("EnterFileMessage", resourceCulture);
            }
        }
        
        public static string InterLINQAddressText {
            get {
                return ResourceManager.GetString("InterLINQAddressText", resourceCulture);
            }
        }
        
        public static string InterLINQHeading {
            get {
                return ResourceManager.GetString("InterLINQHeading", resourceCulture);
            }
        }
        
        public static string InterLINQLicenseTypeText {
            get {
                return ResourceManager.GetString("InterLINQLicenseTypeText", resourceCulture);
            }
        }
        
        public static string InterLINQLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("InterLINQLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string InterLINQUrlText {
            get {
                return ResourceManager.GetString("InterLINQUrlText", resourceCulture);
            }
        }
        
        public static string JQueryAddressText {
            get {
                return ResourceManager.GetString("JQueryAddressText", resourceCulture);
            }
        }
        
        public static string JQueryHeading {
            get {
                return ResourceManager.GetString("JQueryHeading", resourceCulture);
            }
        }
        
        public static string JQueryLicenseTypeText {
            get {
                return ResourceManager.GetString("JQueryLicenseTypeText", resourceCulture);
            }
        }
        
        public static string JQueryLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("JQueryLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string JQueryUrlText {
            get {
                return ResourceManager.GetString("JQueryUrlText", resourceCulture);
            }
        }
        
        public static string LicenseAgentLimitName {
            get {
                return ResourceManager.GetString("LicenseAgentLimitName", resourceCulture);
            }
        }
        
        public static string LicenseAvailablePluginsName {
            get {
                return ResourceManager.GetString("LicenseAvailablePluginsName", resourceCulture);
            }
        }
        
        public static string LicenseDaysRemainingName {
            get {
                return ResourceManager.GetString("LicenseDaysRemainingName", resourceCulture);
            }
        }
        
        public static string LicenseDetailsHeading {
            get {
                return ResourceManager.GetString("LicenseDetailsHeading", resourceCulture);
            }
        }
        
        public static string LicenseFileName {
            get {
                return ResourceManager.GetString("LicenseFileName", resourceCulture);
            }
        }
        
        public static string LicenseHeading {
            get {
                return ResourceManager.GetString("LicenseHeading", resourceCulture);
            }
        }
        
        public static string LicenseRestrictedAgentsName {
            get {
                return ResourceManager.GetString("LicenseRestrictedAgentsName", resourceCulture);
            }
        }
        
        public static string LicenseSiteCodeName {
            get {
                return ResourceManager.GetString("LicenseSiteCodeName", resourceCulture);
            }
        }
        
        public static string LicenseStatusName {
            get {
                return ResourceManager.GetString("LicenseStatusName", resourceCulture);
            }
        }
        
        public static string LicenseUnavailablePluginsName {
            get {
                return ResourceManager.GetString("LicenseUnavailablePluginsName", resourceCulture);
            }
        }
        
        public static string LicenseVersionRestrictionName {
            get {
                return ResourceManager.GetString("LicenseVersionRestrictionName", resourceCulture);
            }
        }
        
        public static string LicensingEmailAddressSubjectText {
            get {
                return ResourceManager.GetString("LicensingEmailAddressSubjectText", resourceCulture);
            }
        }
        
        public static string MaintenanceExpiryName {
            get {
                return ResourceManager.GetString("MaintenanceExpiryName", resourceCulture);
            }
        }
        
        public static string NewtonsoftJsonAddressText {
            get {
                return ResourceManager.GetString("NewtonsoftJsonAddressText", resourceCulture);
            }
        }
        
        public static string NewtonsoftJsonHeading {
            get {
                return ResourceManager.GetString("NewtonsoftJsonHeading", resourceCulture);
            }
        }
        
        public static string NewtonsoftJsonLicenseTypeText {
            get {
                return ResourceManager.GetString("NewtonsoftJsonLicenseTypeText", resourceCulture);
            }
        }
        
        public static string NewtonsoftJsonLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("NewtonsoftJsonLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string NewtonsoftJsonUrlText {
            get {
                return ResourceManager.GetString("NewtonsoftJsonUrlText", resourceCulture);
            }
        }
        
        public static string NJsonSchemaAddressText {
            get {
                return ResourceManager.GetString("NJsonSchemaAddressText", resourceCulture);
            }
        }
        
        public static string NJsonSchemaHeading {
            get {
                return ResourceManager.GetString("NJsonSchemaHeading", resourceCulture);
            }
        }
        
        public static string NJsonSchemaLicenseTypeText {
            get {
                return ResourceManager.GetString("NJsonSchemaLicenseTypeText", resourceCulture);
            }
        }
        
        public static string NJsonSchemaLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("NJsonSchemaLicenseTypeUrlText", resourceCulture);
            }
        }

        public static string NJsonSchemaUrlText {
            get {
                return ResourceManager.GetString("NJsonSchemaUrlText", resourceCulture);
            }
        }

        public static string NoConfiguredAdaptersMessage {
            get {
                return ResourceManager.GetString("NoConfiguredAdaptersMessage", resourceCulture);
            }
        }

        public static string NovellLDAPAddressText {
            get {
                return ResourceManager.GetString("NovellLDAPAddressText", resourceCulture);
            }
        }

        public static string NovellLDAPHeading {
            get {
                return ResourceManager.GetString("NovellLDAPHeading", resourceCulture);
            }
        }

        public static string NovellLDAPLicenseTypeText {
            get {
                return ResourceManager.GetString("NovellLDAPLicenseTypeText", resourceCulture);
            }
        }

        public static string NovellLDAPLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("NovellLDAPLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string NovellLDAPUrlText {
            get {
                return ResourceManager.GetString("NovellLDAPUrlText", resourceCulture);
            }
        }
        
        public static string NSwagAddressText {
            get {
                return ResourceManager.GetString("NSwagAddressText", resourceCulture);
            }
        }
        
        public static string NSwagHeading {
            get {
                return ResourceManager.GetString("NSwagHeading", resourceCulture);
            }
        }
        
        public static string NSwagLicenseTypeText {
            get {
                return ResourceManager.GetString("NSwagLicenseTypeText", resourceCulture);
            }
        }
        
        public static string NSwagLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("NSwagLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string NSwagUrlText {
            get {
                return ResourceManager.GetString("NSwagUrlText", resourceCulture);
            }
        }

        public static string ODataNetAddressText {
            get {
                return ResourceManager.GetString("ODataNetAddressText", resourceCulture);
            }
        }

        public static string ODataNetHeading {
            get {
                return ResourceManager.GetString("ODataNetHeading", resourceCulture);
            }
        }
        
        public static string ODataNetLicenseTypeText {
            get {
                return ResourceManager.GetString("ODataNetLicenseTypeText", resourceCulture);
            }
        }
        
        public static string ODataNetLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("ODataNetLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string ODataNetUrlText {
            get {
                return ResourceManager.GetString("ODataNetUrlText", resourceCulture);
            }
        }
        
        public static string PlugInKeyLabel {
            get {
                return ResourceManager.GetString("PlugInKeyLabel", resourceCulture);
            }
        }
        
        public static string SaveLicenseButtonText {
            get {
                return ResourceManager.GetString("SaveLicenseButtonText", resourceCulture);
            }
        }
        
        public static string SilkIconsAddressText {
            get {
                return ResourceManager.GetString("SilkIconsAddressText", resourceCulture);
            }
        }
        
        public static string SilkIconsHeading {
            get {
                return ResourceManager.GetString("SilkIconsHeading", resourceCulture);
            }
        }
        
        public static string SilkIconsLicenseTypeText {
            get {
                return ResourceManager.GetString("SilkIconsLicenseTypeText", resourceCulture);
            }
        }
        
        public static string SilkIconsLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("SilkIconsLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string SilkIconsUrlText {
            get {
                return ResourceManager.GetString("SilkIconsUrlText", resourceCulture);
            }
        }
        
        public static string SplunkAddressText {
            get {
                return ResourceManager.GetString("SplunkAddressText", resourceCulture);
            }
        }
        
        public static string SplunkHeading {
            get {
                return ResourceManager.GetString("SplunkHeading", resourceCulture);
            }
        }
        
        public static string SplunkLicenseTypeText {
            get {
                return ResourceManager.GetString("SplunkLicenseTypeText", resourceCulture);
            }
        }
        
        public static string SplunkLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("SplunkLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string SplunkUrlText {
            get {
                return ResourceManager.GetString("SplunkUrlText", resourceCulture);
            }
        }
        
        public static string SupportEmailAddressName {
            get {
                return ResourceManager.GetString("SupportEmailAddressName", resourceCulture);
            }
        }
        
        public static string SupportEmailAddressSubjectText {
            get {
                return ResourceManager.GetString("SupportEmailAddressSubjectText", resourceCulture);
            }
        }
        
        public static string SupportEmailAddressText {
            get {
                return ResourceManager.GetString("SupportEmailAddressText", resourceCulture);
            }
        }
        
        public static string TimepickerAddressText {
            get {
                return ResourceManager.GetString("TimepickerAddressText", resourceCulture);
            }
        }
        
        public static string TimepickerHeading {
            get {
                return ResourceManager.GetString("TimepickerHeading", resourceCulture);
            }
        }
        
        public static string TimepickerLicenseTypeText {
            get {
                return ResourceManager.GetString("TimepickerLicenseTypeText", resourceCulture);
            }
        }
        
        public static string TimepickerLicenseTypeUrlText {
            get {
                return ResourceManager.GetString("TimepickerLicenseTypeUrlText", resourceCulture);
            }
        }
        
        public static string TimepickerUrlText {
            get {
                return ResourceManager.GetString("TimepickerUrlText", resourceCulture);
            }
        }
        
        public static string VersionLabel {
            get {
                return ResourceManager.GetString("VersionLabel", resourceCulture);
            }
        }
        
        public static string VersionsHeading {
            get {
                return ResourceManager.GetString("VersionsHeading", resourceCulture);
            }
        }
    }
}
