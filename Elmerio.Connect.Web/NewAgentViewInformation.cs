namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents a view model used in the creation of a new agent.
    /// </summary>
    public class NewAgentViewInformation
    {
        /// <summary>
        /// Gets or sets a collection of available agent types and verbose names.
        /// </summary>
        public Dictionary<String, String> Types
        {
            // Maps an agent type to its verbose name for the type picker.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the agent type.
        /// </summary>
        public String Type
        {
            // Holds the type chosen from the keys of Types.
            get;
            set;
        }
    }
}
