namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Provides a connector's schema, read from the connected system.
    /// </summary>
    public interface ISchemaProvider
    {
        /// <summary>The schema.</summary>
        IEntitySchemaConfiguration GetSchema(ISchemaProviderFactoryInformation factoryInformation);
    }
}
