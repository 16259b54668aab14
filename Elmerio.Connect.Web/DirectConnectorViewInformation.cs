/*
 * View model for a direct connector. It holds the Required Owner, Table and ReadThreshold,
 * optional Filter, Order and ModifiedColumn text, the chosen AgentId alongside the AvailableAgents
 * dictionary, and the shared edit flag and connector details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.IdentityBroker.Connectors;

namespace Elmerio.Connect.Web
{
    public class DirectConnectorViewInformation
        : IConnectorViewInformation
    {
        #region Information

        [Required]
        public string Owner { get; set; }

        [Required]
        public string Table { get; set; }

        [Required]
        public int ReadThreshold { get; set; }

        /// <summary>
        /// Filter, Order and ModifiedColumn carry no Required attribute, so they pass validation
        /// when left empty.
        /// </summary>
        public string Filter { get; set; }

        public string Order { get; set; }

        public string ModifiedColumn { get; set; }

        public Guid AgentId { get; set; }
        public IDictionary<Guid, string> AvailableAgents { get; set; }

        #endregion
        #region Core

        public bool EditMode { get; set; }

        public ConnectorDetailsViewInformation ConnectorDetails { get; set; }

        #endregion
    }
}
