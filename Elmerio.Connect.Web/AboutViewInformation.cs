namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents a view model used when displaying the about Identity Broker.
    /// </summary>
    public class AboutViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutViewInformation"/> class.
        /// </summary>
        /// <param name="plugInInformations">A collection of plugin informations.</param>
        public AboutViewInformation(IEnumerable<PlugInInformationRemotingInformation> plugInInformations)
        {
            // A null collection is refused here, so the view can enumerate PlugInInformations
            // without checking it; an empty one is allowed.
            if (plugInInformations == null)
                throw new ArgumentNullException("plugInInformations");

            // Stored as given and not copied, so a lazy sequence is enumerated every time the view
            // reads it.
            this.PlugInInformations = plugInInformations;
        }

        /// <summary>
        /// Gets the plugin information
        /// </summary>
        public IEnumerable<PlugInInformationRemotingInformation> PlugInInformations
        {
            // Read-only; set only by the constructor.
            get;
        }
    }

}
