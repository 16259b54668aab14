namespace Elmerio.Product.IdentityBroker
{
    using System;

    using ZenmeDor;

    /// <summary>
    /// The call forms of adapter entities the Google agent uses: values by adapter field key.
    /// </summary>
    public static class AdapterEntityExtensions
    {
        /// <summary>Whether the adapter entity has a value for the field.</summary>
        public static bool Contains(this IAdapterEntity entity, AdapterEntityValueCollectionKey field)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return field != null && entity.Contains(field.ValueName);
        }

        /// <summary>The value of the field, as the given value type.</summary>
        public static TValue GetValue<TValue>(this IAdapterEntity entity, AdapterEntityValueCollectionKey field)
            where TValue : IValue
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            return (TValue)entity.GetValueEntry(field.ValueName);
        }
    }
}
