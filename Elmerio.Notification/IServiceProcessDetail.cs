using System;

namespace Elmerio.Notification
{
    /// <summary>
    /// Describes a process running in a service, as listed by <see cref="ProcessScope.CurrentDetails"/>.
    /// </summary>
    public interface IServiceProcessDetail
    {
        /// <summary>
        /// Gets the title of the process.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets the description of the process.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets or sets the id of the process.
        /// </summary>
        Guid ProcessId { get; set; }

        /// <summary>
        /// Gets or sets the id of the service component the process runs under.
        /// </summary>
        Guid ServiceComponentId { get; set; }
    }
}
