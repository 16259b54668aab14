namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a view model used in the creation of a new gateway.
    /// </summary>
    public class NewGatewayViewInformation
    {
        /// <summary>
        /// Gets or sets a collection of available gateway types and verbose names.
        /// </summary>
        public IDictionary<string, string> Types
        {
            // Maps a gateway type to its verbose name.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the gateway type.
        /// </summary>
        public string Type
        {
            // The type chosen from the keys of Types.
            get;
            set;
        }
    }
}
