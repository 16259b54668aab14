using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Value;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker.Entity.Schema.Interfaces
{
    /// <summary>The configuration of a schema field.</summary>
    public class EntitySchemaFieldConfiguration : IEntitySchemaFieldConfiguration
    {
        /// <summary>Creates the configuration.</summary>
        public EntitySchemaFieldConfiguration(Guid id, bool required)
        {
            Id = id;
            Required = required;
        }

        /// <inheritdoc />
        public Guid Id { get; private set; }

        /// <inheritdoc />
        public bool Required { get; private set; }
    }
}
