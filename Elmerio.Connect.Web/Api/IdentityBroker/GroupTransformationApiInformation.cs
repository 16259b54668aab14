namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract GroupTransformationApiInformation, as the web clients send and receive it.
    /// </summary>
    public class GroupTransformationApiInformation : TransformationApiInformation<GroupTransformationExtendedInformation>
    {
    }
}
