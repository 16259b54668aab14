using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The change log.</summary>
    public interface IChangeLogEngine
    {
        /// <summary>A view of the change log.</summary>
        IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation);
    }
}
