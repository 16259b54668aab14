using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// SCIMGatewayAgentViewInformation class.
    /// Implements the <see cref="Elmerio.Connect.Web.IGatewayViewInformation" />
    /// </summary>
    /// <seealso cref="Elmerio.Connect.Web.IGatewayViewInformation" />
    public class SCIMGatewayAgentViewInformation : IGatewayViewInformation
    {
        /// <summary>
        /// Gets or sets the core details.
        /// </summary>
        /// <value>The core details.</value>
        public GatewayDetailsViewInformation GatewayDetails
        {
            // This holds the shared gateway details (name and so on) that every gateway view model
            // carries under the interface.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [edit mode].
        /// </summary>
        /// <value><c>true</c> if [edit mode]; otherwise, <c>false</c>.</value>
        public bool EditMode
        {
            // When true, the page edits an existing gateway. When false, it creates a new one.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        [Required]
        public string Address
        {
            // This is the only field marked Required, so model binding rejects a post without an
            // address even if every other field is empty.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the audience.
        /// </summary>
        /// <value>The audience.</value>
        public string Audience
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tenant.
        /// </summary>
        /// <value>The tenant.</value>
        public string Tenant
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user id lookup field.
        /// </summary>
        /// <value>The user id lookup field.</value>
        public string UserIdLookupField
        {
            // This names the adapter field that is searched to find a user by its identifier.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user adapter id.
        /// </summary>
        /// <value>The user adapter id.</value>
        public Guid UserAdapterId
        {
            // The user adapter is identified by Guid. An unselected adapter binds as Guid.Empty
            // rather than null.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SCIM fields.
        /// </summary>
        /// <value>The SCIM fields.</value>
        public string[] UserScimFields
        {
            // These are the user attributes offered on the SCIM side. UserMappings links them to
            // adapter fields.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the adapter fields.
        /// </summary>
        /// <value>The adapter fields.</value>
        public string[] UserAdapterFields
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the mappings.
        /// </summary>
        /// <value>The mappings.</value>
        public IDictionary<string, string> UserMappings
        {
            // This maps SCIM fields to adapter fields for users. Duplicate keys are not possible,
            // so each SCIM field maps at most once.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the group adapter identifier.
        /// </summary>
        /// <value>The group adapter identifier.</value>
        public Guid GroupAdapterId
        {
            // The group adapter is chosen separately from the user adapter and may differ from it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SCIM fields.
        /// </summary>
        /// <value>The SCIM fields.</value>
        public string[] GroupScimFields
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the adapter fields.
        /// </summary>
        /// <value>The adapter fields.</value>
        public string[] GroupAdapterFields
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the group mappings.
        /// </summary>
        /// <value>The group mappings.</value>
        public IDictionary<string, string> GroupMappings
        {
            // This does for groups what UserMappings does for users.
            get;
            set;
        }
    }
}
