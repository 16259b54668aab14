/*
 * Extends the connector functions model with a RowId, so that an action can target one row.
 */
using System;
using System.ComponentModel.DataAnnotations;


using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class StandardConnectorRowFunctionsViewInformation : StandardConnectorFunctionsViewInformation
    {
        #region Public Properties

        public Guid RowId { get; set; }

        #endregion
    }
}
