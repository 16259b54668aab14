/*
 * Defines two view models for editing a field's priority within a partition. IsLocker separates
 * locker partitions from others. Priorities are Guid-to-name pairs, split into set and unset lists
 * or carried with a sequence string.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
    public class EditPrioritySequenceViewInformation
    {
        public bool IsLocker { get; set; }

        public Guid PartitionId { get; set; }

        public string FieldName { get; set; }

        public IEnumerable<KeyValuePair<Guid, string>> FieldSetPriorities { get; set; }

        public string SequenceStrReal { get; set; }
    }

    public class EditPriorityViewInformation
    {
        public bool IsLocker { get; set; }

        public Guid PartitionId { get; set; }

        public string FieldName { get; set; }

        public IEnumerable<KeyValuePair<Guid, string>> FieldSetPriorities { get; set; }

        public IEnumerable<KeyValuePair<Guid, string>> FieldUnsetPriorities { get; set; }
    }
}
