using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.IdentityBroker.Entity.Schema;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
using Elmerio.Product.IdentityBroker.ChangeLog.Entity;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>The containers and entities at one DN.</summary>
    public class BaseLevelResult : IBaseLevelResult
    {
        /// <summary>Creates the result.</summary>
        public BaseLevelResult(IEnumerable<IContainerMetadata> containers, IEnumerable<IAdapterEntity> entities)
        {
            Containers = containers;
            Entities = entities;
        }

        /// <inheritdoc />
        public IEnumerable<IContainerMetadata> Containers { get; private set; }
        /// <inheritdoc />
        public IEnumerable<IAdapterEntity> Entities { get; private set; }
    }
}
