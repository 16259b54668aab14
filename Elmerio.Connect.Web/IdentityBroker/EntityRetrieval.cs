namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// Reads the entities an entity search asks for.
    /// </summary>
    public delegate IEnumerable<EntityInformation> EntityRetrieval(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information);
}
