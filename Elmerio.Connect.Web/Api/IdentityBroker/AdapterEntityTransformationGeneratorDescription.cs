namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract AdapterEntityTransformationGeneratorDescription, as the web clients send and receive it.
    /// </summary>
    public class AdapterEntityTransformationGeneratorDescription
    {
        /// <summary>Gets or sets the transformation type (its factory name).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the name shown for the transformation type.</summary>
        public string TransformationDisplayName { get; set; }
    }
}
