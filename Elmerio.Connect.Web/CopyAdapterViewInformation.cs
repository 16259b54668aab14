namespace Elmerio.Connect.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Represents the model used when copying an adapter.
    /// </summary>
    public class CopyAdapterViewInformation
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        [Required]
        public Guid Id
        {
            // Required has no effect on a non-nullable Guid, since a missing value binds as
            // Guid.Empty.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Required]
        public String Name
        {
            // Name for the copy; it must not be empty for validation to pass.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the container name.
        /// </summary>
        [Required]
        public String ContainerName
        {
            // Required, like the remaining string fields of the copy.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the object class.
        /// </summary>
        [Required]
        public String ObjectClass
        {
            // Required; the copy cannot be submitted without an object class.
            get;
            set;
        }
    }
}
