namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The outcome of saving entities: the entities that failed, each with its error.
    /// </summary>
    public interface ISaveEntityResults<TEntity, TKey>
    {
        /// <summary>Records that saving the entity failed.</summary>
        void SetFailed(TEntity entity, Exception exception);

        /// <summary>Records that saving each of the entities failed with the one error.</summary>
        void SetFailed(IEnumerable<TEntity> entities, Exception exception);
    }
}
