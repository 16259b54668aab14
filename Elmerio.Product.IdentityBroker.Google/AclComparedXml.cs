/*
 * Carries three sequences of XML elements split into adds, updates and deletes, with a null check
 * on each in the constructor. The given sequences are stored and returned through the properties
 * unchanged, so a lazy sequence is evaluated again each time a caller enumerates it.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public class AclComparedXml
    {
        private readonly IEnumerable<XElement> _Adds;
        private readonly IEnumerable<XElement> _Updates;
        private readonly IEnumerable<XElement> _Deletes;

        /// <exception cref="ArgumentNullException">
        /// adds is null.
        /// -or-
        /// updates is null.
        /// -or-
        /// deletes is null.
        /// </exception>
        public AclComparedXml(
            IEnumerable<XElement> adds,
            IEnumerable<XElement> updates,
            IEnumerable<XElement> deletes)
        {
            if (adds == null) throw new ArgumentNullException("adds");
            if (updates == null) throw new ArgumentNullException("updates");
            if (deletes == null) throw new ArgumentNullException("deletes");

            _Adds = adds;
            _Updates = updates;
            _Deletes = deletes;
        }

        public IEnumerable<XElement> Adds { get { return _Adds; } }
        public IEnumerable<XElement> Updates { get { return _Updates; } }
        public IEnumerable<XElement> Deletes { get { return _Deletes; } }
    }
}
