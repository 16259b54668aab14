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
    /// <summary>Builds a changed entity from a request and the stored entity.</summary>
    public interface ILDAPRequestToEntityFromEntityConverter<in TRequest>
    {
        /// <summary>The changed copy of the entity.</summary>
        IAdapterEntity Transform(TRequest request, IAdapterEntity origEntity);
    }
}
