using System.Collections.Generic;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The attribute list of a search request.</summary>
    public interface IRfcAttributeSelection
    {
        /// <summary>The requested names.</summary>
        HashSet<string> AttributeDescriptions { get; }

        /// <summary>What the list asks for.</summary>
        RfcAttributeSelectionChoice AttributeSelectionChoice { get; }
    }
}
