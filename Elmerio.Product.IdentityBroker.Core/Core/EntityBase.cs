using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The base of the Identity Broker's entities, keyed by <typeparamref name="TKey"/>.
    /// </summary>
    /// <typeparam name="TKey">The key of the entity's values.</typeparam>
    /// <typeparam name="TEntity">The entity class.</typeparam>
    /// <typeparam name="TIEntity">The entity interface.</typeparam>
    public abstract class EntityBase<TKey, TEntity, TIEntity>
        where TEntity : TIEntity
    {
        /// <summary>
        /// The value types an entity's values may hold, which a serializer of entities must know.
        /// </summary>
        public static IEnumerable<Type> SupportedTypes
        {
            get
            {
                return typeof(IValue).Assembly.GetTypes()
                    .Where(type => typeof(IValue).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.IsGenericTypeDefinition)
                    .ToList();
            }
        }
    }
}
