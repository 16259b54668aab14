namespace Elmerio.EventBroker.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.DirectoryServices.Protocols;

    using Product.EventBroker;

    /// <summary>
    /// LDAPDirectoryChangesPlugInConfigurationViewInformation.
    /// </summary>
    public class LDAPDirectoryChangesPlugInConfigurationViewInformation : PlugInConfigurationInformationViewBase, IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Initializes a new instance of the LDAPDirectoryChangesPlugInConfigurationViewInformation class.
        /// </summary>
        public LDAPDirectoryChangesPlugInConfigurationViewInformation()
        {
            // Must equal the adapter's fallback and the KnownPlugInOperationViewNamesDictionary
            // key. Required cannot fail on the non-nullable AgentId or SearchScope values; an
            // unbound SearchScope keeps its default, SearchScope.Base.
            PlugInName = "Elmerio.EventBroker.PlugIn.OpenLDAPChanges";
        }

        /// <summary>
        /// Gets or sets the OpenLDAP agent.
        /// </summary> 
        [Required]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the DistinguishedName.
        /// </summary>
        [Required]
        public string DistinguishedName { get; set; }

        /// <summary>
        /// Gets or sets the Filter.
        /// </summary>
        [Required]
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the SearchScope.
        /// </summary>
        [Required]
        public SearchScope SearchScope { get; set; }

        /// <summary>
        /// Gets or sets the ApplicableAgents.
        /// </summary>
        public IEnumerable<IAgentInformation> ApplicableAgents { get; set; }
    }
}
