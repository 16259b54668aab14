namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract MultivalueGroupTransformationApiInformation, as the web clients send and receive it.
    /// </summary>
    public class MultivalueGroupTransformationApiInformation : TransformationApiInformation<MultivalueGroupTransformationExtendedInformation>
    {
    }
}
