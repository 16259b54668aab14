namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// The details every connector has, as its editor shows them.
    /// </summary>
    public class ConnectorDetailsViewInformation
    {
        /// <summary>Gets or sets the connector id.</summary>
        public Guid ConnectorId { get; set; }

        /// <summary>Gets or sets the connector type (factory name).</summary>
        public string Type { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }

        /// <summary>Gets or sets the deletion threshold in percent.</summary>
        public int DeletionThreshold { get; set; }

        /// <summary>Gets or sets a value indicating whether runs missed while blocked are queued.</summary>
        public bool QueueOnBlocked { get; set; }
    }
}
