using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Data read from or written to a connected system is not as expected.</summary>
    [Serializable]
    public class ElmerioDataException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioDataException(string message)
            : base(message)
        {
        }
    }
}
