/*
 * Form model for connector-level actions, with ConnectorId and IsScripted marked Required for
 * validation, and Enabled and Running as plain state flags.
 */
using System;
using System.ComponentModel.DataAnnotations;


using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class StandardConnectorFunctionsViewInformation
    {
        #region Public Properties

        [Required]
        public Guid ConnectorId { get; set; }

        [Required]
        public bool IsScripted { get; set; }

        public bool Enabled { get; set; }

        public bool Running { get; set; }

        #endregion
    }
}
