namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract SyncOperationResult, as the web clients send and receive it.
    /// </summary>
    public class SyncOperationResult
    {
    }
}
