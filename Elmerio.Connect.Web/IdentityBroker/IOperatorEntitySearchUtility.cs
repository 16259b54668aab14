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
    /// An operator of a search on entities of type <typeparamref name="TEntity"/> keyed by <typeparamref name="TKey"/>.
    /// </summary>
    public interface IOperatorEntitySearchUtility<TKey, TEntity, TIEntity> : IDisplayOperatorEntitySearchUtility
    {
    }
}
