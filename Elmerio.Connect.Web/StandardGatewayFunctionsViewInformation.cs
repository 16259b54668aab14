namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Provides the standard gateway functions view model.
    /// </summary>
    public class StandardGatewayFunctionsViewInformation
    {
        /// <summary>
        /// Provides the unique identifier of the gateway.
        /// </summary>
        public Guid GatewayId
        {
            // Identifies the gateway the functions apply to.
            get;
            set;
        }

        /// <summary>
        /// Provides the gateway type.
        /// </summary>
        public string Type
        {
            // The gateway type for the functions shown.
            get;
            set;
        }
    }
}
