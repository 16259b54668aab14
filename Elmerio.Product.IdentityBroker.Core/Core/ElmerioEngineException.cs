using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An engine or one of its plug-ins was given something it cannot work with.</summary>
    public class ElmerioEngineException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioEngineException(string message)
            : base(message)
        {
        }
    }
}
