/*
 * Exception that carries a ready-made LDAP result message alongside its text, so whoever catches
 * it can send that result back.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.RequestHandlers
{
    public class HandlerOperationFailedException : ElmerioException
    {
        private readonly RfcLdapMessage _Result = null;

        public HandlerOperationFailedException(string message, RfcLdapMessage result) : base(message)
        {
            _Result = result;
        }

        public RfcLdapMessage Result { get { return _Result; } }
    }
}
