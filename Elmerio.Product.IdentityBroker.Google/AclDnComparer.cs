/*
 * Compares the ACL distinguished names of an entity before and after a change, one ACL level at a
 * time, and returns the five per-level results together. For each level both entities are read,
 * and set differences give the values present on only one side.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor;
    using ZenmeDor.Collections;
    using ZenmeDor.IO;

    public partial class AclDnComparer
    {
        /// <exception cref="ArgumentNullException">
        /// originalEntity is null.
        /// -or-
        /// changedEntity is null.
        /// </exception>
        public AclComparedDnsForFields Compare(IEntity originalEntity, IConnectorEntity changedEntity)
        {
            if (originalEntity == null) throw new ArgumentNullException("originalEntity");
            if (changedEntity == null) throw new ArgumentNullException("changedEntity");

            AclComparedDns none = Compare(originalEntity, changedEntity, GoogleCalendarFields.AclsNoneField);
            AclComparedDns freeBusyReader = Compare(originalEntity, changedEntity, GoogleCalendarFields.AclsFreeBusyReaderField);
            AclComparedDns reader = Compare(originalEntity, changedEntity, GoogleCalendarFields.AclsReaderField);
            AclComparedDns writer = Compare(originalEntity, changedEntity, GoogleCalendarFields.AclsWriterField);
            AclComparedDns owner = Compare(originalEntity, changedEntity, GoogleCalendarFields.AclsOwnerField);

            return new AclComparedDnsForFields(none, freeBusyReader, reader, writer, owner);
        }

        private static AclComparedDns Compare(IEntity originalEntity, IConnectorEntity changedEntity, GroupedNameValueCollectionKey field)
        {
            // Both sides are read into arrays once, since each is used twice below.
            var originalValues = GetDns(field, originalEntity).ToArray();
            var changedValues = GetDns(field, changedEntity).ToArray();

            var adds = new HashSet<DistinguishedNameValue>(originalValues);
            adds.ExceptWith(changedValues);

            var deletes = new HashSet<DistinguishedNameValue>(changedValues);
            deletes.ExceptWith(originalValues);

            // The local adds holds values found only in the original and goes in as the deletes
            // argument, so the result's Adds are values new in the changed entity: for original
            // {A, B} and changed {B, C}, Adds is {C} and Deletes is {A}.
            return new AclComparedDns(deletes, adds);
        }
    }
}
