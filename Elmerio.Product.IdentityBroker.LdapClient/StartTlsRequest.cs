using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents the request portion of the Start TLS action.
    /// </summary>
    public class StartTlsRequest : ExtendedRequest
    {
        /// <summary>
        /// Full constructor.
        /// </summary>
        public StartTlsRequest() : base(LdapResources.StartTLSRequestRequestNameOID) { }

        /// <summary>
        /// Type name
        /// </summary>
        public override string ObjectTypeName => LdapResources.StartTLSRequestObjectTypeName;

        /// <summary>
        /// Representation of this request.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => string.Format("{0} {1}", Tag, ObjectTypeName);
    }
}
