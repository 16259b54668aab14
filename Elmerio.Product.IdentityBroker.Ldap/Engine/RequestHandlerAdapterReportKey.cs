using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of a report about one adapter; equal keys have equal adapter ids.</summary>
    public class RequestHandlerAdapterReportKey : IRequestHandlerReportKey, IEquatable<IRequestHandlerReportKey>
    {
        /// <summary>Creates the key.</summary>
        public RequestHandlerAdapterReportKey(Guid adapterId)
        {
            AdapterId = adapterId;
        }

        /// <summary>Creates a key for the adapter of another key.</summary>
        public RequestHandlerAdapterReportKey(IRequestHandlerReportKey key)
            : this(key == null ? Guid.Empty : key.AdapterId)
        {
        }

        /// <inheritdoc />
        public Guid AdapterId { get; private set; }

        /// <inheritdoc />
        public bool Equals(IRequestHandlerReportKey other)
        {
            return other != null && other.GetType() == GetType() && other.AdapterId == AdapterId;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as IRequestHandlerReportKey);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return AdapterId.GetHashCode() ^ GetType().GetHashCode();
        }
    }
}
