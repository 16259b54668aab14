using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Contains the basic view information to edit a member group's configuration.
    /// </summary>
    public class CoreGroupConfigurationViewInformation
    {

        /// <summary>
        /// Gets or sets the identifier for the group.
        /// </summary>
        [Required]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a flag specifying whether this <see cref="CoreGroupConfigurationViewInformation" /> can be edited or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if edit; otherwise, <c>false</c>.
        /// </value>
        [Required]
        public bool Edit { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        public string Comment { get; set; }

    }
}
