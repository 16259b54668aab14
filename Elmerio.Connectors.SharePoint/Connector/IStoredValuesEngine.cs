namespace ZenmeDor.StoredValues
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The stored values engine: keeps state such as change tokens between runs.
    /// </summary>
    public interface IStoredValuesEngine
    {
        /// <summary>A unit of work over the stored values.</summary>
        IStoredValuesContext CreateComponent();
    }
}
