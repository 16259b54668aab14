/*
 * Holds two sequences of distinguished-name values for one ACL field, the ones to add and the ones
 * to delete, as the comparer builds them. The constructor rejects null for either but keeps the
 * given sequences as they are, without copying them.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor;
    using ZenmeDor.IO;

    public class AclComparedDns
    {
        private readonly IEnumerable<DistinguishedNameValue> _Adds;
        private readonly IEnumerable<DistinguishedNameValue> _Deletes;

        /// <exception cref="ArgumentNullException">
        /// adds is null.
        /// -or-
        /// deletes is null.
        /// </exception>
        public AclComparedDns(
            IEnumerable<DistinguishedNameValue> adds, 
            IEnumerable<DistinguishedNameValue> deletes)
        {
            if (adds == null) throw new ArgumentNullException("adds");
            if (deletes == null) throw new ArgumentNullException("deletes");

            _Adds = adds;
            _Deletes = deletes;
        }

        public IEnumerable<DistinguishedNameValue> Adds { get { return _Adds; } }
        public IEnumerable<DistinguishedNameValue> Deletes { get { return _Deletes; } }
    }
}
