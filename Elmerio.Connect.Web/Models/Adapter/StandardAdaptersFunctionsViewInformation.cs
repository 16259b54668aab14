using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web.Models.Adapter
{
    /// <summary>
    /// Contains view inforamtion for the StandardAdaptersFunctionsViewInformation.
    /// </summary>
    public class StandardAdaptersFunctionsViewInformation
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is scripted.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is scripted; otherwise, <c>false</c>.
        /// </value>
        [Required]
        public Boolean IsScripted { get; set; }

        /// <summary>
        /// Gets or sets the selected group.
        /// </summary>
        /// <value>
        /// The selected group.
        /// </value>
        public Guid? SelectedGroup { get; set; }
    }
}
