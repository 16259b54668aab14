/*
 * Defines view models for a link's mapping list and for the add-or-edit mapping form. The form
 * pairs an adapter field with a locker field under a MappingOperatorType. On the form, each side
 * has its id, display name, a Guid-keyed dictionary of available schema field definitions, and the
 * selected field name as a plain string.
 */
using System;
using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class LinkMappingViewInformation
    {
        public Guid LinkId { get; set; }

        public Guid AdapterId { get; set; }

        public string AdapterName { get; set; }

        public Guid LockerId { get; set; }

        public string LockerName { get; set; }

        public IEnumerable<MappingRemotingInformation> Mappings { get; set; }

        public bool IsLinkEnabled { get; set; }

        /// <summary>
        /// Holds the ids of mappings flagged as invalid, with constant-time membership checks per
        /// mapping.
        /// </summary>
        public HashSet<Guid> InvalidMappings { get; set; }
    }

    public class CreateOrEditMappingViewInformation
    {
        public bool IsEdit { get; set; }

        public Guid LinkId { get; set; }

        public Guid MappingId { get; set; }

        public Guid AdapterId { get; set; }

        public string AdapterName { get; set; }

        public IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> AvailableAdapterFieldsDictionary { get; set; }

        public string AdapterField { get; set; }

        public Guid LockerId { get; set; }

        public string LockerName { get; set; }

        public IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> AvailableLockerFieldsDictionary { get; set; }

        public string LockerField { get; set; }

        public MappingOperatorType MappingOperatorType { get; set; }
    }
}
