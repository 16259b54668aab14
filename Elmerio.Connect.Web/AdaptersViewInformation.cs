namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a view model used when displaying the adapters for an identity service.
    /// </summary>
    public class AdaptersViewInformation
    {
        /// <summary>
        /// Gets or sets the adapters.
        /// </summary>
        public IEnumerable<AdapterViewInformation> Adapters
        {
            // The adapters to list.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the adapiter group id.
        /// </summary>
        public Guid? GroupId
        {
            // Null when the adapters are not limited to a single group.
            get;
            set;
        }
    }
}
