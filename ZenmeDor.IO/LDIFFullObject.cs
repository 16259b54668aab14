/*
 * Holds a parsed content record: its distinguished name and the attribute pairs read from the
 * lines after the dn line.
 */
namespace ZenmeDor.IO
{
	using System.Collections.Generic;

	public class LDIFFullObject
	{
		public LDIFFullObject(DistinguishedName dn, IEnumerable<KeyValuePair<string, string>> ldifPairs)
		{
			DN = dn;
			LDIFPairs = ldifPairs;
		}

		public DistinguishedName DN { get; set; }

		public IEnumerable<KeyValuePair<string, string>> LDIFPairs { get; set; }
	}
}
