namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides for mapping entities to the Google identity store.
    /// </summary>
    /// <typeparam name="T">The destination entity type.</typeparam>
    public interface IEntityPatchMapper<out T>
    {
        #region Properties

        /// <summary>
        /// Read-only on this contract, which sets no rule for when it is true; callers deciding
        /// whether to apply the result of PatchEntity must rely on what the implementing mapper
        /// reports.
        /// </summary>
        bool UpdateEntity { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Maps an entity to the destination entity type.
        /// </summary>
        /// <param name="entity">The source entity.</param>
        /// <returns>The destination entity.</returns>
        T MapEntity(IConnectorEntity entity);

        /// <summary>
        /// Maps an entity to an original destination entity.
        /// </summary>
        /// <param name="originalEntity">The original destination entity.</param>
        /// <param name="changedEntity">The source entity.</param>
        T PatchEntity(IEntity originalEntity, IConnectorEntity changedEntity);

        #endregion Methods
    }
}
