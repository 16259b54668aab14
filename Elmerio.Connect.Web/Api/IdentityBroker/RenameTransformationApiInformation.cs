namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract RenameTransformationApiInformation, as the web clients send and receive it.
    /// </summary>
    public class RenameTransformationApiInformation : TransformationApiInformation<RenameTransformationExtendedInformation>
    {
    }
}
