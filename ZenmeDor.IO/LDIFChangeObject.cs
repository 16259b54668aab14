/*
 * Holds a parsed change record as raw strings: the dn, the changetype value and the remaining
 * attribute pairs, as built by LDIFReaderFunctions.GetLDIFChangeObject.
 */
namespace ZenmeDor.IO
{
	using System.Collections.Generic;

	public class LDIFChangeObject : ILDIFChangeObject
	{
		public LDIFChangeObject(string distinguishedName, string changeType, IEnumerable<KeyValuePair<string, string>> ldifPairs)
		{
			// The string goes through a conversion operator on DistinguishedName.
			DN = (DistinguishedName)distinguishedName;
			ChangeType = changeType;
			LDIFPairs = ldifPairs;
		}

		public IDistinguishedName DN { get; set; }

		public string ChangeType { get; set; }

		public IEnumerable<KeyValuePair<string, string>> LDIFPairs { get; set; }
	}
}
