namespace Elmerio.Product.EventBroker
{
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    public class OpenLDAPPlugInResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal OpenLDAPPlugInResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Elmerio.Product.EventBroker.OpenLDAPPlugInResources", typeof(OpenLDAPPlugInResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string MissingConfigurationElementTemplate
        {
            get
            {
                return ResourceManager.GetString("MissingConfigurationElementTemplate", resourceCulture);
            }
        }
        public static string MissingResponseError
        {
            get
            {
                return ResourceManager.GetString("MissingResponseError", resourceCulture);
            }
        }
        public static string MissingValueTemplate
        {
            get
            {
                return ResourceManager.GetString("MissingValueTemplate", resourceCulture);
            }
        }
        public static string OpenLDAPChangesPlugInDescription
        {
            get
            {
                return ResourceManager.GetString("OpenLDAPChangesPlugInDescription", resourceCulture);
            }
        }
        public static string OpenLDAPChangesPlugInName
        {
            get
            {
                return ResourceManager.GetString("OpenLDAPChangesPlugInName", resourceCulture);
            }
        }
        public static string OpenLDAPCommitPlugInDescription
        {
            get
            {
                return ResourceManager.GetString("OpenLDAPCommitPlugInDescription", resourceCulture);
            }
        }
        public static string OpenLDAPCommitPlugInName
        {
            get
            {
                return ResourceManager.GetString("OpenLDAPCommitPlugInName", resourceCulture);
            }
        }
        
        public static string SearchScopeError
        {
            get
            {
                return ResourceManager.GetString("SearchScopeError", resourceCulture);
            }
        }
    }
}
