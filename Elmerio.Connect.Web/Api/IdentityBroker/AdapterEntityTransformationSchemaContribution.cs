namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract AdapterEntityTransformationSchemaContribution, as the web clients send and receive it.
    /// </summary>
    public class AdapterEntityTransformationSchemaContribution
    {

        /// <summary>Gets or sets the transformation contributing.</summary>
        public Guid TransformationId { get; set; }
    }
}
