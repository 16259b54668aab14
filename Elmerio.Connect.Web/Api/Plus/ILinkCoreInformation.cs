namespace Elmerio.Product.Plus
{
    using System;

    /// <summary>
    /// The core configuration of a link.
    /// </summary>
    public interface ILinkCoreInformation
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the DisplayName.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the Enabled.
        /// </summary>
        bool Enabled { get; }
    }
}
