using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The counts of change log items returned for one adapter.</summary>
    public class RequestHandlerChangeLogReport : IRequestHandlerReport
    {
        /// <summary>Creates the report.</summary>
        public RequestHandlerChangeLogReport(Guid adapterId)
        {
            AdapterId = adapterId;
        }

        /// <inheritdoc />
        public Guid AdapterId { get; private set; }
        /// <summary>Adds returned.</summary>
        public int AddCount { get; set; }
        /// <summary>Deletes returned.</summary>
        public int DeleteCount { get; set; }
        /// <summary>Modifies returned.</summary>
        public int ModifyCount { get; set; }
        /// <summary>Modify DNs returned.</summary>
        public int ModifyDNCount { get; set; }
    }
}
