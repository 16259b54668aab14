/*
 * Writes a distinguished name as a "dn" line and exposes WriteDNString, which the moddn record
 * also uses for its newrdn and newsuperior values. Safe strings are written plainly after a space;
 * any other string is UTF-8 base64-encoded after an extra colon.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	public class LDIFDNSpec : ILDIFDNSpec
	{
		private readonly IDistinguishedName _DistinguishedName;

		public LDIFDNSpec(IDistinguishedName distinguishedName)
		{
			if (distinguishedName == null)
				throw new ArgumentNullException("distinguishedName");

			_DistinguishedName = distinguishedName;
		}

		public IDistinguishedName DistinguishedName
		{
			get
			{
				return _DistinguishedName;
			}
		}

		public void WriteComponent(TextWriter writer)
		{
			// No SEP is written here; the caller adds the line break.
			writer.Write("dn");
			writer.Write(LDIFConstants.Colon);
			var dnString = _DistinguishedName.ToString();
			WriteDNString(writer, dnString);
		}

		public static void WriteDNString(TextWriter writer, string distinguishedNameString)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			if (distinguishedNameString == null)
				throw new ArgumentNullException("distinguishedNameString");

			// Write the distinguished name
			if (LDIFSafeStringFilter.IsSafe(distinguishedNameString))
			{
				// not base 64 encoded:
				//     [dn_string-value]
				writer.Write(LDIFConstants.FILL);
				writer.Write(distinguishedNameString);
			}
			else
			{
				// base 64 encoded:
				//     :: [base64-encoded_dn_string-value]
				writer.Write(LDIFConstants.Colon);
				writer.Write(LDIFConstants.FILL);
				writer.Write(LDIFStringToBase64ValueAdapter.Transform(distinguishedNameString));
			}
		}
	}
}
