/*
 * Exception type with message-only and message-plus-inner constructors, adding no state of its
 * own.
 */
using System;

namespace Elmerio.Product.IdentityBroker.RequestHandlers
{
    public class LDAPBulkRequestTypeException : Exception
    {
        public LDAPBulkRequestTypeException(string message) : base(message)
        {
        }

        public LDAPBulkRequestTypeException(string message, Exception e) : base(message, e)
        {
        }
    }
}
