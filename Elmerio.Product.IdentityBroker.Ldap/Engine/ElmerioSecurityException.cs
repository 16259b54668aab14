using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The user lacks the access a request needs, or gave wrong credentials.</summary>
    public class ElmerioSecurityException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioSecurityException(string message)
            : base(message)
        {
        }
    }
}
