/*
 * Holds the settings one AclRuleEntityAdapter instance works from: the entity schema, the ACL
 * management method, a partition context factory, the optional user and group adapter ids, and the
 * keys used to read email values from adapter entities. Every instance shares one static adapter
 * that converts between a multi-valued string value and a sequence of AclRule objects.
 */
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using Google.GData.Apps;
using ZenmeDor;
using Elmerio.IdentityBroker.Entity;

namespace Elmerio.Product.IdentityBroker
{
    public partial class AclRuleEntityAdapter
    {
        /// <summary>
        /// Only schema and the context factory are rejected when null. Both adapter ids are
        /// nullable and are stored as given.
        /// </summary>
        public AclRuleEntityAdapter(IEntitySchema schema, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField)
        {
            if (schema == null) throw new ArgumentNullException("schema");
            if (adapterEntityPartitionContextFactory == null) throw new ArgumentNullException("adapterEntityPartitionContextFactory");

            _Schema = schema;
            _ManageAclMethod = manageAclMethod;
            _AdapterEntityPartitionContextFactory = adapterEntityPartitionContextFactory;
            _UserAdapterId = userAdapterId;
            _GroupAdapterId = groupAdapterId;
            _PrimaryEmailUserAdapterField = primaryEmailUserAdapterField;
            _EmailGroupAdapterField = emailGroupAdapterField;
        }

        private readonly IEntitySchema _Schema;
        private readonly ManageAclMethod _ManageAclMethod;
        private readonly IAdapterEntityPartitionUpdatableContextFactory _AdapterEntityPartitionContextFactory;
        private readonly Guid? _UserAdapterId;
        private readonly Guid? _GroupAdapterId;
        /// <summary>
        /// Static, so it is built once by the static constructor and shared by every instance.
        /// </summary>
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<AclRule>> AclAdapter;
        private readonly AdapterEntityValueCollectionKey _PrimaryEmailUserAdapterField;
        private readonly AdapterEntityValueCollectionKey _EmailGroupAdapterField;

        /// <summary>
        /// Reads the value stored under the configured primary-email key, so which field is read
        /// depends on what the caller passed to the constructor.
        /// </summary>
        private StringValue EmailDistinguishedName(IAdapterEntity e)
        {
            return e.GetValue<StringValue>(_PrimaryEmailUserAdapterField);
        }

        private StringValue EmailGroupDistinguishedName(IAdapterEntity e)
        {
            return e.GetValue<StringValue>(_EmailGroupAdapterField);
        }

        /// <summary>
        /// Each element of the multi-value goes through AclRuleToXElementAdapter, so a rule's
        /// stored form is the XML that adapter writes.
        /// </summary>
        static AclRuleEntityAdapter()
        {
            AclAdapter = new MultiValueTypedAdapter<AclRule>(new AclRuleToXElementAdapter());
        }
    }
}
