namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract DistinguishedNameConverterTransformationApiInformation, as the web clients send and receive it.
    /// </summary>
    public class DistinguishedNameConverterTransformationApiInformation : TransformationApiInformation<DistinguishedNameConverterTransformationExtendedInformation>
    {
    }
}
