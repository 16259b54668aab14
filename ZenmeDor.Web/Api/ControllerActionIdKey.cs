namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract ControllerActionIdKey, as the web clients send and receive it.
    /// </summary>
    public class ControllerActionIdKey
    {
    }
}
