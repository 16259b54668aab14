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
    /// <summary>Builds a new entity from a request.</summary>
    public interface ILDAPRequestToEntityNewEntityConverter<in TRequest> : IValueAdapter<IAdapterEntity, TRequest>
    {
    }
}
