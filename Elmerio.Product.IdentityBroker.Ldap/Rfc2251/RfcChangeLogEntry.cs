using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A change log entry (draft-good-ldap-changelog), named changeNumber=N,cn=changelog.
    /// </summary>
    public class RfcChangeLogEntry : Rfc2251.RfcSearchResultEntry
    {
        /// <summary>Creates the entry from octet string values.</summary>
        public RfcChangeLogEntry(long changeNumber, IDictionary<string, IEnumerable<Asn1OctetString>> attributes)
            : base(CreateName(changeNumber), attributes)
        {
        }

        /// <summary>Creates the entry from text values.</summary>
        public RfcChangeLogEntry(long changeNumber, IDictionary<string, IEnumerable<string>> attributes)
            : base(CreateName(changeNumber), attributes)
        {
        }

        private static string CreateName(long changeNumber)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "changeNumber={0},cn=changelog", changeNumber);
        }
    }
}
