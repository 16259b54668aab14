/*
 * Presents one LDAP result, reading its code, matched DN, error message and controls from the
 * wrapped result on every access, together with a sequence of further results kept as given.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;

    public class BulkUpdateResponse : ILdapResult
    {
        private readonly ILdapResult _Result;

        public BulkUpdateResponse(ILdapResult result, IEnumerable<ILdapResult> results)
        {
            _Result = result;

            Results = results;
        }

        /// <summary>
        /// Results is empty for a response built this way.
        /// </summary>
        public BulkUpdateResponse(ILdapResult result)
            : this(result, Enumerable.Empty<ILdapResult>())
        {
        }

        public ResultCode ResultCode => _Result.ResultCode;

        public string MatchedDN => _Result.MatchedDN;

        public string ErrorMessage => _Result.ErrorMessage;

        public IList<IControl> Controls => _Result.Controls;

        public IEnumerable<ILdapResult> Results { get; }
    }
}
