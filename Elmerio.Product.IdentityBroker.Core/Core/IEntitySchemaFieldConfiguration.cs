using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The configuration of one schema field.</summary>
    public interface IEntitySchemaFieldConfiguration
    {
        /// <summary>The field id.</summary>
        Guid Id { get; }

        /// <summary>Whether the field must have a value.</summary>
        bool Required { get; }
    }
}
