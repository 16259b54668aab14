namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// Provides a base type for attributes used by plug-ins.
    /// </summary>
    public class OpenLDAPAttributeBase : PlugInAttributeBase
    {
        /// <summary>
        /// The <see cref="XName"/> used for the OpenLDAP element.
        /// </summary>
        protected readonly XName PlugInElementName = "OpenLDAPChanges";

        /// <summary>
        /// The <see cref="XName"/> used for the OpenLDAP commit element.
        /// </summary>
        protected readonly XName CommitPlugInElementName = "OpenLDAPCommit";

        /// <summary>
        /// The <see cref="XName"/> used for the OpenLDAP distinguished name attribute.
        /// </summary>
        protected readonly XName DNAttributeName = "distinguishedName";

        /// <summary>
        /// The <see cref="XName"/> used for the OpenLDAP filter attribute.
        /// </summary>
        protected readonly XName FilterAttributeName = "ldapFilter";

        /// <summary>
        /// The <see cref="XName"/> used for the OpenLDAP search scope attribute.
        /// </summary>
        protected readonly XName SearchScopeAttributeName = "searchScope";
    }
}
