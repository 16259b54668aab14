namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Reads the entities an entity search asks for.
    /// </summary>
    public delegate IEnumerable<EntityInformation> EntityRetrieval(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information);
}
