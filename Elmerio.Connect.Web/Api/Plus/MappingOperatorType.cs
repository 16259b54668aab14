namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// How a mapping treats its target value.
    /// </summary>
    public enum MappingOperatorType
    {
        /// <summary>The target value is replaced.</summary>
        Modify,
    }
}
