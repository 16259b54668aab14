#region Imports

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZenmeDor.Web;

#endregion

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Default gateway view information.
    /// </summary>
    public class DefaultGatewayViewInformation : IGatewayViewInformation
    {
        /// <summary>
        ///     Gets or sets the gateway details.
        /// </summary>
        /// <value>
        ///     The gateway details.
        /// </value>
        public GatewayDetailsViewInformation GatewayDetails { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this <see cref="DefaultGatewayViewInformation" /> is edit.
        /// </summary>
        /// <value>
        ///     <c>true</c> if edit; otherwise, <c>false</c>.
        /// </value>
		public bool EditMode { get; set; }

        /// <summary>
        /// Gets or sets the known gateways.
        /// </summary>
        /// <value>
        /// The known gateways.
        /// </value>
		public KeyValuePair<string, string>[] KnownGateways { get; set; }
    }
}
