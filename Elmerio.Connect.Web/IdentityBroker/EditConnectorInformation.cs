namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which connector a type-specific connector form edits.
    /// </summary>
    public class EditConnectorInformation
    {
        /// <summary>Gets or sets the connector id.</summary>
        public Guid Id { get; set; }
    }
}
