using System;
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// SelectAdapterSCIMGatewayAgentViewInformation class.
    /// Implements the <see cref="Elmerio.Connect.Web.IGatewayViewInformation" />
    /// </summary>
    /// <seealso cref="Elmerio.Connect.Web.IGatewayViewInformation" />
    public class SelectAdapterSCIMGatewayAgentViewInformation : IGatewayViewInformation
    {
        /// <summary>
        /// Gets or sets the core details.
        /// </summary>
        /// <value>The core details.</value>
        public GatewayDetailsViewInformation GatewayDetails
        {
            // This holds the shared gateway details, carried while the adapters are being
            // selected.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [edit mode].
        /// </summary>
        /// <value><c>true</c> if [edit mode]; otherwise, <c>false</c>.</value>
        public bool EditMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the adapters.
        /// </summary>
        /// <value>The adapters.</value>
        public IDictionary<string, Guid> Adapters
        {
            // This lists the adapters offered for choice, keyed by display name. Two adapters with
            // the same name cannot both appear.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public string Address
        {
            // Unlike the main gateway model, Address is not marked Required at this adapter
            // selection step.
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
        /// Gets or sets the user adapter id.
        /// </summary>
        /// <value>The user adapter id.</value>
        public Guid UserAdapterId
        {
            // This holds the user adapter Guid picked from Adapters. It is Guid.Empty until one is
            // chosen.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SCIM fields.
        /// </summary>
        /// <value>The SCIM fields.</value>
        public string[] UserScimFields
        {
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
            // This holds the user field mappings carried through the selection step. Keys are SCIM
            // fields.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the group adapter identifier.
        /// </summary>
        /// <value>The group adapter identifier.</value>
        public Guid GroupAdapterId
        {
            // The group adapter Guid is picked from the same Adapters list as the user adapter.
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
            // This holds the group field mappings carried through the selection step.
            get;
            set;
        }
    }
}
