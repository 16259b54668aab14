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
    /// The route values of the page an entity search embedded in another page returns to.
    /// </summary>
    public delegate object SearchRetrieval(EntityColumnSearchViewInformation information);
}
