using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Keys are list field type names compared case-sensitively, with the default comparer; an
    /// unknown type throws KeyNotFoundException on the indexer.
    /// </summary>
    public class ListTypesToIdentityBrokerTypesDictionary : Dictionary<string, Framework.ValueType>
    {
        public ListTypesToIdentityBrokerTypesDictionary()
        {
            // Add throws on a duplicate key, so each type name may appear only once.
            Add("AllDayEvent", Framework.ValueType.Boolean);
            Add("Attachments", Framework.ValueType.Boolean);
            Add("Boolean", Framework.ValueType.Boolean);
            Add("Calculated", Framework.ValueType.String);
            Add("Choice", Framework.ValueType.String);
            Add("Computed", Framework.ValueType.String);
            Add("ContentTypeId", Framework.ValueType.String);
            Add("Counter", Framework.ValueType.Int32);
            Add("CrossProjectLink", Framework.ValueType.String);
            Add("Currency", Framework.ValueType.Decimal);
            Add("DateTime", Framework.ValueType.DateTime);
            // Files and Guid fields both map to Guid, and multi-value lookup, choice, column and
            // user types map to StringMultiValue.
            Add("File", Framework.ValueType.Guid);
            Add("GridChoice", Framework.ValueType.String);
            Add("Guid", Framework.ValueType.Guid);
            Add("Integer", Framework.ValueType.Int32);
            Add("Lookup", Framework.ValueType.String);
            Add("LookupMulti", Framework.ValueType.StringMultiValue);
            Add("ModStat", Framework.ValueType.Int32);
            Add("MultiChoice", Framework.ValueType.StringMultiValue);
            Add("MultiColumn", Framework.ValueType.StringMultiValue);
            Add("Note", Framework.ValueType.String);
            Add("Number", Framework.ValueType.Decimal);
            Add("PageSeparator", Framework.ValueType.String);
            Add("Recurrence", Framework.ValueType.Boolean);
            Add("Text", Framework.ValueType.String);
            Add("ThreadIndex", Framework.ValueType.Double);
            Add("Threading", Framework.ValueType.String);
            Add("URL", Framework.ValueType.String);
            Add("User", Framework.ValueType.String);
            Add("UserMulti", Framework.ValueType.StringMultiValue);
            Add("WorkflowEventType", Framework.ValueType.Int32);
            Add("WorkflowStatus", Framework.ValueType.String);
        }
    }
}
