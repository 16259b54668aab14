using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of a change log report about one adapter.</summary>
    public class RequestHandlerChangeLogReportKey : RequestHandlerAdapterReportKey
    {
        /// <summary>Creates the key.</summary>
        public RequestHandlerChangeLogReportKey(Guid adapterId)
            : base(adapterId)
        {
        }
    }
}
