/*
 * Defines view models for a link's join list and for the add-or-edit join form, which pairs an
 * adapter field with a locker field. On the form, each side has its id, display name, a Guid-keyed
 * dictionary of available schema field definitions, and the selected field name as a plain string.
 */
using System;
using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class LinkJoinViewInformation
    {
        public Guid LinkId { get; set; }

        public Guid AdapterId { get; set; }

        public string AdapterName { get; set; }

        public Guid LockerId { get; set; }

        public string LockerName { get; set; }

        public IEnumerable<JoinRemotingInformation> Joins { get; set; }

        public bool IsLinkEnabled { get; set; }

        /// <summary>
        /// Holds the ids of joins flagged as invalid. A HashSet makes checking each join for
        /// membership a constant-time lookup.
        /// </summary>
        public HashSet<Guid> InvalidJoins { get; set; }
    }

    public class CreateOrEditJoinViewInformation
    {
        public bool IsEdit { get; set; }

        public Guid LinkId { get; set; }

        public Guid JoinId { get; set; }

        public Guid AdapterId { get; set; }

        public string AdapterName { get; set; }

        public IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> AvailableAdapterFieldsDictionary { get; set; }

        public string AdapterField { get; set; }

        public Guid LockerId { get; set; }

        public string LockerName { get; set; }

        public IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> AvailableLockerFieldsDictionary { get; set; }

        public string LockerField { get; set; }
    }
}
