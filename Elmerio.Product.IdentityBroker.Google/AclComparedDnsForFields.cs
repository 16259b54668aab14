/*
 * Groups the add and delete results for the five ACL levels, from none through owner, and derives
 * combined views from them. Deletes reports whether any level has a delete. AllDnValues joins
 * every level's adds and deletes into one list without repeats, which AllDns then reduces to the
 * bare distinguished names. The constructor needs all five results to be non-null.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor;
    using ZenmeDor.IO;

    public class AclComparedDnsForFields
    {
        private readonly AclComparedDns _None;
        private readonly AclComparedDns _FreeBusyReader;
        private readonly AclComparedDns _Reader;
        private readonly AclComparedDns _Writer;
        private readonly AclComparedDns _Owner;

        /// <exception cref="ArgumentNullException">
        /// none is null.
        /// -or-
        /// freeBusyReader is null.
        /// -or-
        /// reader is null.
        /// -or-
        /// writer is null.
        /// -or-
        /// owner is null.
        /// </exception>
        public AclComparedDnsForFields(
            AclComparedDns none, AclComparedDns freeBusyReader,
            AclComparedDns reader, AclComparedDns writer,
            AclComparedDns owner)
        {
            if (none == null) throw new ArgumentNullException("none");
            if (freeBusyReader == null) throw new ArgumentNullException("freeBusyReader");
            if (reader == null) throw new ArgumentNullException("reader");
            if (writer == null) throw new ArgumentNullException("writer");
            if (owner == null) throw new ArgumentNullException("owner");

            _None = none;
            _FreeBusyReader = freeBusyReader;
            _Reader = reader;
            _Writer = writer;
            _Owner = owner;
        }

        public AclComparedDns None { get { return _None; } }
        public AclComparedDns FreeBusyReader { get { return _FreeBusyReader; } }
        public AclComparedDns Reader { get { return _Reader; } }
        public AclComparedDns Writer { get { return _Writer; } }
        public AclComparedDns Owner { get { return _Owner; } }

        /// <summary>
        /// Stops at the first level whose Deletes sequence has an element, so with a delete on None
        /// the other four levels are never enumerated.
        /// </summary>
        public bool Deletes
        {
            get
            {
                return
                    (_None.Deletes.Any()
                    || _FreeBusyReader.Deletes.Any()
                    || _Reader.Deletes.Any()
                    || _Writer.Deletes.Any())
                    || _Owner.Deletes.Any();
            }
        }

        public IEnumerable<DistinguishedName> AllDns
        {
            get { return AllDnValues.Select(dn => dn.Value); }
        }

        /// <summary>
        /// Order is None, FreeBusyReader, Reader, Writer, Owner, each level giving its adds before
        /// its deletes. Distinct keeps the first occurrence, so a value added to Reader and deleted
        /// from Owner appears once, at the Reader position.
        /// </summary>
        public IEnumerable<DistinguishedNameValue> AllDnValues
        {
            get
            {
                return CollapseDns(_None)
                    .Concat(CollapseDns(_FreeBusyReader))
                    .Concat(CollapseDns(_Reader))
                    .Concat(CollapseDns(_Writer))
                    .Concat(CollapseDns(_Owner))
                    .Distinct();
            }
        }

        /// <summary>
        /// Puts one level's adds and deletes into a single sequence; it is lazy, so nothing is read
        /// until AllDnValues is enumerated.
        /// </summary>
        private IEnumerable<DistinguishedNameValue> CollapseDns(AclComparedDns dns)
        {
            return dns.Adds.Concat(dns.Deletes);
        }
    }
}
