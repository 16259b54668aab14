/*
 * Holds the five role dictionaries that ExistingAclSorter produces. Each maps a scope value to the
 * Id of the existing rule for that role.
 */
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class SortedExistingAcl
    {
        /// <summary>
        /// All five dictionaries are required. They are stored by reference, not copied, so the key
        /// comparer chosen by the creator (case-insensitive in ExistingAclSorter) stays in effect.
        /// </summary>
        public SortedExistingAcl(IDictionary<string, string> none, IDictionary<string, string> freeBusyReader, IDictionary<string, string> reader, IDictionary<string, string> writer, IDictionary<string, string> owner)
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

        private readonly IDictionary<string, string> _None;
        private readonly IDictionary<string, string> _FreeBusyReader;
        private readonly IDictionary<string, string> _Reader;
        private readonly IDictionary<string, string> _Writer;
        private readonly IDictionary<string, string> _Owner;

        /// <summary>
        /// The properties return the stored instances. The fields are readonly, but their contents
        /// can still be changed through these getters, and those changes are visible to every
        /// holder of this object.
        /// </summary>
        public IDictionary<string, string> None { get { return _None; } }
        public IDictionary<string, string> FreeBusyReader { get { return _FreeBusyReader; } }
        public IDictionary<string, string> Reader { get { return _Reader; } }
        public IDictionary<string, string> Writer { get { return _Writer; } }
        public IDictionary<string, string> Owner { get { return _Owner; } }
    }
}
