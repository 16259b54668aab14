namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a view model used when allowing a user to download a transformed adapter configuration.
    /// </summary>
    public class AdapterTransformedConfigurationViewInformation
    {
        /// <summary>
        /// Gets or sets the avaiable file names.
        /// </summary>
        public IEnumerable<String> AvailableFileNames
        {
            // The file names offered for download.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selected file name.
        /// </summary>
        public String FileName
        {
            // Expected to be one of AvailableFileNames.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the adapter identifier.
        /// </summary>
        public Guid? AdapterId
        {
            // Null when no adapter is selected.
            get;
            set;
        }
    }
}
