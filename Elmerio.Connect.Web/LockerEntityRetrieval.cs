using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Product.Plus;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Default locker entity retrieval.
    /// </summary>
    /// <param name="information">Entity retrieval information.</param>
    /// <returns>A collection of locker entities.</returns>
    public delegate IEnumerable<LockerEntityInformation> LockerEntityRetrieval(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information);
}
