namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract PowerShellTransformationApiInformation, as the web clients send and receive it.
    /// </summary>
    public class PowerShellTransformationApiInformation : TransformationApiInformation<PowerShellTransformationExtendedInformation>
    {
    }
}
