namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A locker field and its value type (API data contract).
    /// </summary>
    public class LockerSchemaTypeValuePair
    {
        /// <summary>
        /// Gets or sets the field.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value type.
        /// </summary>
        public ZenmeDor.ValueType Value { get; set; }
    }
}
