using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    using Rfc4517;

    /// <summary>Whether an object class is abstract, structural or auxiliary.</summary>
    public enum ObjectClassKind
    {
        /// <summary>ABSTRACT.</summary>
        Abstract,
        /// <summary>STRUCTURAL.</summary>
        Structural,
        /// <summary>AUXILIARY.</summary>
        Auxiliary
    }
}
