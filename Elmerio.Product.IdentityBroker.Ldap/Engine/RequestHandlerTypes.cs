using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.RequestHandlers
{
    /// <summary>One request as it passes through validation, transformation and saving.</summary>
    public interface IHandleRequestCoreRequest
    {
        /// <summary>The operation number within a bulk update, or -1.</summary>
        int BulkPosition { get; }

        /// <summary>The request.</summary>
        IRfcRequest Request { get; }

        /// <summary>The entity the request works on.</summary>
        IAdapterEntity Entity { get; set; }

        /// <summary>The response, once a step has decided it.</summary>
        IRfcResponse Response { get; set; }

        /// <summary>The adapter of the request DN.</summary>
        IOperationalAdapter Adapter { get; set; }
    }
}
