/*
 * Maps SharePoint list field type names to the broker's value types, filled once in the
 * constructor. Lookups use Dictionary's default case-sensitive comparer, so "url" does not match
 * the "URL" key, and reading an unlisted name through the indexer throws KeyNotFoundException. The
 * multi-value kinds LookupMulti, MultiChoice, MultiColumn and UserMulti map to StringMultiValue;
 * Counter, Integer, ModStat and WorkflowEventType map to Int32.
 */
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    public class ListTypesToIdentityBrokerTypesDictionary : Dictionary<string, ZenmeDor.ValueType>
    {
        public ListTypesToIdentityBrokerTypesDictionary()
        {
            // Add throws ArgumentException on a duplicate key, so repeating a name in this list
            // fails when the dictionary is constructed.
            Add("AllDayEvent", ZenmeDor.ValueType.Boolean);
            Add("Attachments", ZenmeDor.ValueType.Boolean);
            Add("Boolean", ZenmeDor.ValueType.Boolean);
            Add("Calculated", ZenmeDor.ValueType.String);
            Add("Choice", ZenmeDor.ValueType.String);
            Add("Computed", ZenmeDor.ValueType.String);
            Add("ContentTypeId", ZenmeDor.ValueType.String);
            Add("Counter", ZenmeDor.ValueType.Int32);
            Add("CrossProjectLink", ZenmeDor.ValueType.String);
            Add("Currency", ZenmeDor.ValueType.Decimal);
            Add("DateTime", ZenmeDor.ValueType.DateTime);
            // File maps to Guid, the same as the Guid type, rather than to String.
            Add("File", ZenmeDor.ValueType.Guid);
            Add("GridChoice", ZenmeDor.ValueType.String);
            Add("Guid", ZenmeDor.ValueType.Guid);
            Add("Integer", ZenmeDor.ValueType.Int32);
            Add("Lookup", ZenmeDor.ValueType.String);
            Add("LookupMulti", ZenmeDor.ValueType.StringMultiValue);
            Add("ModStat", ZenmeDor.ValueType.Int32);
            Add("MultiChoice", ZenmeDor.ValueType.StringMultiValue);
            Add("MultiColumn", ZenmeDor.ValueType.StringMultiValue);
            Add("Note", ZenmeDor.ValueType.String);
            Add("Number", ZenmeDor.ValueType.Decimal);
            Add("PageSeparator", ZenmeDor.ValueType.String);
            Add("Recurrence", ZenmeDor.ValueType.Boolean);
            Add("Text", ZenmeDor.ValueType.String);
            Add("ThreadIndex", ZenmeDor.ValueType.Double);
            Add("Threading", ZenmeDor.ValueType.String);
            Add("URL", ZenmeDor.ValueType.String);
            Add("User", ZenmeDor.ValueType.String);
            Add("UserMulti", ZenmeDor.ValueType.StringMultiValue);
            Add("WorkflowEventType", ZenmeDor.ValueType.Int32);
            Add("WorkflowStatus", ZenmeDor.ValueType.String);
        }
    }
}
