/*
 * Turns the LDAP directory changes form back into a stored check operation, the reverse of
 * LDAPDirectoryChangesPlugInConfigurationViewFactory. Transform copies the distinguished name,
 * filter and search scope into an OpenLDAPChangesConfiguration and writes it to XML. It wraps the
 * XML in a CheckOperationConfigurationInformation, then copies the retry settings and records the
 * chosen agent under "Agent".
 */
namespace Elmerio.EventBroker.Web
{
    using ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Adapter to convert a LDAPDirectoryChangesPlugInConfigurationViewInformation to an ICheckOperationConfigurationInformation object.
    /// </summary>
    public class OpenLDAPChangesPlugInConfigurationViewAdapter
        : OpenLDAPAttributeBase,
          IValueAdapter<ICheckOperationConfigurationInformation, LDAPDirectoryChangesPlugInConfigurationViewInformation>
    {
        /// <summary>
        /// OpenLDAPChangesConfigurationToXmlAdapter.
        /// </summary>
        readonly OpenLDAPChangesConfigurationToXmlAdapter
            _OpenLdapChangesConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the OpenLDAPChangesPlugInConfigurationViewAdapter class.
        /// </summary>
        public OpenLDAPChangesPlugInConfigurationViewAdapter()
        {
            // The XML adapter is built once here and reused by every Transform call.
            _OpenLdapChangesConfigurationToXmlAdapter = new OpenLDAPChangesConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Transform view to configuration informtation.
        /// </summary>
        /// <param name="sourceValue">LDAPDirectoryChangesPlugInConfigurationViewInformation.</param>
        /// <returns>ICheckOperationConfigurationInformation.</returns>
        public ICheckOperationConfigurationInformation Transform(
            LDAPDirectoryChangesPlugInConfigurationViewInformation sourceValue)
        {
            // DistinguishedName maps to Dn, and the view factory maps Dn back, so renaming either
            // side breaks the round trip.
            var openLdapChangesConfiguration = new OpenLDAPChangesConfiguration
                {
                    Dn = sourceValue.DistinguishedName,
                    Filter = sourceValue.Filter,
                    SearchScope = sourceValue.SearchScope
                };

            var xmlElement = _OpenLdapChangesConfigurationToXmlAdapter.Transform(openLdapChangesConfiguration);

            // A null PlugInName falls back to the OpenLDAPChanges key listed in
            // KnownPlugInOperationViewNamesDictionary.
            var checkOperationConfigurationInformation = new CheckOperationConfigurationInformation(
                sourceValue.OperationListId,
                sourceValue.OperationId,
                sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.OpenLDAPChanges",
                xmlElement);

            // Only Retries and RetryWait are copied for check operations.
            checkOperationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            // The agent is kept only in Agents, not in the XML, and the view factory reads it back
            // with the same "Agent" key.
            checkOperationConfigurationInformation.Agents.Add("Agent", sourceValue.AgentId);

            return checkOperationConfigurationInformation;
        }
    }
}
