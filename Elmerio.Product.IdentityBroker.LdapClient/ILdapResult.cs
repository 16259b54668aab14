using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Common response interface.
    /// </summary>
    public interface ILdapResult
    {
        /// <summary>
        /// Outcome of the associated request.
        /// </summary>
        ResultCode ResultCode { get; }

        /// <summary>
        /// Best DN match (in case of search.
        /// </summary>
        string MatchedDN { get; }

        /// <summary>
        /// Error returned from server (if any).
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Controls returned by the server with the final response; empty when there are none.
        /// </summary>
        IList<IControl> Controls { get; }
    }
}
