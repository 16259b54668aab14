/*
 * Settable schema field settings: the owning connector's Guid, the field name, the validator name,
 * and required, key, read-only and edit flags.
 */
using System;

namespace Elmerio.Connect.Web
{
    public interface ISchemaFieldDefinitionInformation
    {
        Guid ConnectorId { get; set; }

        string FieldName { get; set; }

        bool Required { get; set; }

        bool Key { get; set; }

        bool ReadOnly { get; set; }

        string ValidatorName { get; set; }

        bool Edit { get; set; }
    }
}
