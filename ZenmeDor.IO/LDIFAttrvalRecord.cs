#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;

#endregion

namespace ZenmeDor.IO
{
    /// <summary>
    /// Class to represent an attrval-record as specified in RFC 2849.
    /// </summary>
    public class LDIFAttrvalRecord : ILDIFAttrvalRecord
    {
        #region Private Declarations

        private readonly IEnumerable<ILDIFAttrvalSpec> _Attributes;

        private readonly ILDIFDNSpec _DN;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor that takes a distinguished name and a collection of <see cref="ILDIFAttrvalSpec"/>.
        /// </summary>
        /// <param name="dn">The distinguished name.</param>
        /// <param name="attributes">The attrval type list.</param>
        public LDIFAttrvalRecord(ILDIFDNSpec dn, IEnumerable<ILDIFAttrvalSpec> attributes)
        {
            if (dn == null)
            {
                throw new ArgumentNullException("dn");
            }
            if (attributes == null)
            {
                throw new ArgumentNullException("attributes");
            }

            _DN = dn;
            _Attributes = attributes;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the distinguished name for this record.
        /// </summary>
        /// <value>The distinguished name.</value>
        public ILDIFDNSpec DN
        {
            get { return _DN; }
        }

        /// <summary>
        /// Gets the attribute values that are defined for this record.
        /// </summary>
        /// <value>The attrval specification list.</value>
        public IEnumerable<ILDIFAttrvalSpec> Attributes
        {
            get { return _Attributes; }
        }

        #endregion
        #region ILDIFComponent Members

        /// <summary>
        /// Writes the LDIF component of a parent LDIF object.
        /// </summary>
        /// <param name="writer">The LDIF writer.</param>
        public void WriteComponent(TextWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // The DN line is written first and SEP follows it, so the attribute lines come after
            // the record's name.
            _DN.WriteComponent(writer);
            writer.Write(LDIFConstants.SEP);
            // The attribute sequence is enumerated on every write and is not copied at
            // construction.
            foreach (var attrvalSpec in _Attributes)
            {
                attrvalSpec.WriteComponent(writer);
            }
        }
        #endregion
    }
}
