namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides for mapping entities to the Google identity store.
    /// </summary>
    /// <typeparam name="T">The destination entity type.</typeparam>
    public interface IEntityMapper<T>
    {
        #region Methods

        /// <summary>
        /// Maps an entity to the destination entity type.
        /// </summary>
        /// <param name="entity">The source entity.</param>
        /// <returns>The destination entity</returns>
        T MapEntity(IConnectorEntity entity);

        /// <summary>
        /// Maps an entity to an original destination entity.
        /// </summary>
        /// <param name="originalEntity">The original destination entity.</param>
        /// <param name="entity">The source entity.</param>
        void MapEntity(T originalEntity, IConnectorEntity entity);

        #endregion Methods
    }
}
