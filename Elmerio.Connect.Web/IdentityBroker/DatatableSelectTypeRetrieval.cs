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
    /// The row selection of an entity search embedded in another page.
    /// </summary>
    public delegate DatatableSelectType DatatableSelectTypeRetrieval(SearchEntitiesViewInformation information);
}
