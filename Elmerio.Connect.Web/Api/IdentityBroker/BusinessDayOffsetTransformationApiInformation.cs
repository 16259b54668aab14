namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract BusinessDayOffsetTransformationApiInformation, as the web clients send and receive it.
    /// </summary>
    public class BusinessDayOffsetTransformationApiInformation : TransformationApiInformation<BusinessDayOffsetTransformationExtendedInformation>
    {
    }
}
