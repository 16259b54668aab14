namespace ZenmeDor.Api
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract SchemaFieldTypePair, as the web clients send and receive it.
    /// </summary>
    public class SchemaFieldTypePair
    {
    }
}
