namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of a locker (API data contract).
    /// </summary>
    public class LockerRemotingInformation
    {
        /// <summary>
        /// Gets or sets the locker identifier.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the class name of the entities.
        /// </summary>
        public string ClassName { get; set; }
    }
}
