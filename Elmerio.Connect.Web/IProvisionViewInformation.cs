using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides view information in context of <see cref="IProvision"/>.
    /// </summary>
    public interface IProvisionViewInformation
    {
        #region Properties
        /// <summary>
        /// Signifies that the view is in edit mode.
        /// </summary>
        bool IsEditMode { get; set; }

        /// <summary>
        /// Provides the value used to view/manage the core properties.
        /// </summary>
        ProvisionDetailsViewInformation CoreDetails { get; set; }

        /// <summary>
        /// Provides the dictionary of adapter IDs and their names.
        /// </summary>
        Dictionary<Guid, string> Adapters { get; set; }

        /// <summary>
        /// Provides the dictionary of connector IDs and their names.
        /// </summary>
        Dictionary<Guid, string> Connectors { get; set; }

        /// <summary>
        /// Provides the dictionary of locker IDs and their names.
        /// </summary>
        Dictionary<Guid, string> Lockers { get; set; }

        /// <summary>
        /// Provides the dictionary of link IDs and their names.
        /// </summary>
        IDictionary<Guid, string> Links { get; set; }
        #endregion
    }
}
