namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract TimeOffsetTransformationApiInformation, as the web clients send and receive it.
    /// </summary>
    public class TimeOffsetTransformationApiInformation : TransformationApiInformation<TimeOffsetTransformationExtendedInformation>
    {
    }
}
