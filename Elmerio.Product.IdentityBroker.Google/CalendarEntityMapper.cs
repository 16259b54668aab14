using System;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;
using ZenmeDor.Value;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents an adapters to map Google calendar values to connector entities.
    /// </summary>
    public class CalendarEntityMapper : IEntityMapper<CalendarResource>
    {
        /// <summary>
        /// Holds an instance of the schema.
        /// </summary>
        private readonly IEntitySchema _Schema;

        /// <summary>
        /// Instantiates a new instance of CalendarEntityMapper.
        /// </summary>
        /// <param name="schema">The schema to use with this adapter.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="schema"/> is null.</exception>
        public CalendarEntityMapper(IEntitySchema schema)
        {
            if (schema == null) throw new ArgumentNullException("schema");

            _Schema = schema;
        }

        /// <summary>
        /// Maps the specified entity.
        /// </summary>
        /// <param name="entity">Entity to map.</param>
        /// <returns>The mapped entity value.</returns>
        public CalendarResource MapEntity(IConnectorEntity entity)
        {
            // Mapping into a fresh resource means any field absent from the entity stays null on
            // the result.
            CalendarResource originalEntity = new CalendarResource();

            MapEntity(originalEntity, entity);

            return originalEntity;
        }

        /// <summary>
        /// Updates the specified original entity with the specified entity.
        /// </summary>
        /// <param name="originalEntity">Entity to update.</param>
        /// <param name="entity">Entity to use for update.</param>
        /// <exception cref="ArgumentNullException">
        /// originalEntity is null.
        /// or
        /// entity is null.
        /// </exception>
        public void MapEntity(CalendarResource originalEntity, IConnectorEntity entity)
        {
            if (originalEntity == null) throw new ArgumentNullException("originalEntity");
            if (entity == null) throw new ArgumentNullException("entity");

            // The empty fallback actions mean a field missing from the entity leaves the existing
            // resource value untouched. When updating, omitted fields are therefore kept, not
            // cleared.
            _Schema.CheckSetValue<StringValue>(entity, GoogleSharedFields.IdField, value => originalEntity.ResourceId = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(entity, GoogleCalendarFields.EmailField, value => originalEntity.ResourceEmail = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(entity, GoogleCalendarFields.CommonNameField, value => originalEntity.ResourceName = (string)value, () => { });
            _Schema.CheckSetValue<StringValue>(entity, GoogleCalendarFields.DescriptionField, value => originalEntity.ResourceDescription = (string)value, () => { });
            // The fields mirror those written by CalendarEntityAdapter; adding one on one side
            // without the other breaks round trips.
            _Schema.CheckSetValue<StringValue>(entity, GoogleCalendarFields.TypeField, value => originalEntity.ResourceType = (string)value, () => { });
        }
    }
}
