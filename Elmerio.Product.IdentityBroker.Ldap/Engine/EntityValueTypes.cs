using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The value types the change log formats test.</summary>
    public static class EntityValueTypes
    {
        /// <summary>Binary values (base64 in the change log).</summary>
        public const ZenmeDor.ValueType Binary = ZenmeDor.ValueType.Binary;
    }
}
