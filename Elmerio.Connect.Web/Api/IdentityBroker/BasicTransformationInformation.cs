namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract BasicTransformationInformation, as the web clients send and receive it.
    /// </summary>
    public class BasicTransformationInformation
    {

        /// <summary>Gets or sets the transformation id.</summary>
        public Guid TransformationId { get; set; }

        /// <summary>Gets or sets the transformation type (its factory name).</summary>
        public string TransformationType { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }
    }
}
