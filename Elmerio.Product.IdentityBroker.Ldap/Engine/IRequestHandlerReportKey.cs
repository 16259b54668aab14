using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of a handler report.</summary>
    public interface IRequestHandlerReportKey
    {
        /// <summary>The adapter the report is about.</summary>
        Guid AdapterId { get; }
    }
}
