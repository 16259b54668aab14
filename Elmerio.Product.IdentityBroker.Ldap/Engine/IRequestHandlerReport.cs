using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A report of handled requests.</summary>
    public interface IRequestHandlerReport
    {
        /// <summary>The adapter the report is about.</summary>
        Guid AdapterId { get; }
    }
}
