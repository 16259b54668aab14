namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// An entity whose values can be looked up by key.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys of the values.</typeparam>
    /// <typeparam name="TEntity">The type of the entity.</typeparam>
    public interface IEntityBase<TKey, TEntity>
    {
        /// <summary>The value under the key, or the default when the entity has none.</summary>
        TValue Search<TValue>(TKey key) where TValue : IValue;
    }
}
