using System;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents an adapters that transforms Google calendar values to connector entities.
    /// </summary>
    public class CalendarEntityAdapter : IValueAdapter<IConnectorEntity, CalendarResource>
    {
        /// <summary>
        /// Holds an instance of the schema.
        /// </summary>
        private readonly IEntitySchema _Schema;

        /// <summary>
        /// Instantiates a new instance of CalendarEntityAdapter.
        /// </summary>
        /// <param name="schema">The schema to use with this adapter.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="schema"/> is null.</exception>
        public CalendarEntityAdapter(IEntitySchema schema)
        {
            if (schema == null) throw new ArgumentNullException("schema");

            _Schema = schema;
        }

        /// <summary>
        /// Transforms the specified calendar entity.
        /// </summary>
        /// <param name="sourceValue">Value to transform.</param>
        /// <returns>Returns a transformed value.</returns>
        public IConnectorEntity Transform(CalendarResource sourceValue)
        {
            // sourceValue is not null-checked, so a null resource fails on first access rather
            // than with ArgumentNullException.
            ConnectorEntity entity = new ConnectorEntity();

            // Each field is written only when the resource value is non-null, so missing values
            // leave the entity field unset instead of holding a null. The field order matches
            // CalendarEntityMapper.
            entity.SetValue<StringValue>(_Schema, GoogleSharedFields.IdField, sourceValue.ResourceId != null,
                            value => value.Value != null, () => sourceValue.ResourceId);
            entity.SetValue<StringValue>(_Schema, GoogleCalendarFields.EmailField, sourceValue.ResourceEmail != null,
                            value => value.Value != null, () => sourceValue.ResourceEmail);
            entity.SetValue<StringValue>(_Schema, GoogleCalendarFields.CommonNameField, sourceValue.ResourceName != null,
                            value => value.Value != null, () => sourceValue.ResourceName);
            entity.SetValue<StringValue>(_Schema, GoogleCalendarFields.DescriptionField, sourceValue.ResourceDescription != null,
                            value => value.Value != null, () => sourceValue.ResourceDescription);
            entity.SetValue<StringValue>(_Schema, GoogleCalendarFields.TypeField, sourceValue.ResourceType != null,
                            value => value.Value != null, () => sourceValue.ResourceType);

            // The id field uses the shared id definition rather than a calendar-specific one, so
            // it stays aligned with other entity kinds.
            return entity;
        }
    }
}
