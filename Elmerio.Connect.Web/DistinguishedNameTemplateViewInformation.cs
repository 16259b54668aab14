namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Represents the view information for the distinguished name template.
    /// </summary>
    public class DistinguishedNameTemplateViewInformation
    {
        /// <summary>
        /// Gets or sets the adapters.
        /// </summary>
        public IDictionary<Guid, String> Adapters
        {
            // Maps adapter ids to their display names.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the available attributes.
        /// </summary>
        public IEnumerable<String> AvailableAttributes
        {
            // Attribute names offered when building the template.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the available full attributes.
        /// </summary>
        public IEnumerable<String> AvailableFullSelections
        {
            // Complete selections offered as options.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the available values.
        /// </summary>
        public IEnumerable<String> AvailableValues
        {
            // The values offered for insertion.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the distinguished name template.
        /// </summary>
        [Required]
        public String DistinguishedNameTemplate
        {
            // Must not be empty for the form to validate.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the distinguished name adapter identifier.
        /// </summary>
        public Guid? DistinguishedNameAdapterId
        {
            // Null when no adapter is chosen.
            get;
            set;
        }
    }
}
