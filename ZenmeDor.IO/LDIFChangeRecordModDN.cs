/*
 * A modify-DN change record: after the base class's dn and "changetype: ", it writes "moddn", the
 * new RDN, the deleteoldrdn flag as 1 or 0, and a newsuperior line only when the parent changes.
 * Both names are required, and the dn spec handed to the base is kept apart from oldDN.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	public class LDIFChangeRecordModDN : LDIFChangeRecordBase, ILDIFChangeModDN
	{
		private const string ModDNString = "moddn";
		private const string NewRdnString = "newrdn:";
		private const string DeleteOldRdnString = "deleteoldrdn:";
		private const string NewSuperiorString = "newsuperior:";

		public LDIFChangeRecordModDN(ILDIFDNSpec dnSpec, IDistinguishedName oldDN, IDistinguishedName newDN, bool deleteOldRDN)
			: base(dnSpec)
		{
			if (oldDN == null)
				throw new ArgumentNullException("oldDN");

			if (newDN == null)
				throw new ArgumentNullException("newDN");

			OldDistinguishedName = oldDN;
			NewDistinguishedName = newDN;
			DeleteOldRDN = deleteOldRDN;
		}

		public IDistinguishedName OldDistinguishedName { get; private set; }

		public IDistinguishedName NewDistinguishedName { get; private set; }

		public bool DeleteOldRDN { get; private set; }

		protected override void WriteComponentDetails(TextWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			// Write modDN
			writer.Write(ModDNString);
			writer.Write(LDIFConstants.SEP);

			// Write newRDN
			writer.Write(NewRdnString);
			// Only the RDN of the new name goes here; WriteDNString adds the space, or ": " plus
			// base64 when the RDN is not a safe string, giving "newrdn: x" or "newrdn:: " and the
			// encoded text.
			var newRdnString = NewDistinguishedName.RDN.ToString();
			LDIFDNSpec.WriteDNString(writer, newRdnString);
			writer.Write(LDIFConstants.SEP);

			// Write deleteOldRDN
			writer.Write(DeleteOldRdnString);
			writer.Write(" ");
			if (DeleteOldRDN)
			{
				writer.Write("1");
			}
			else
			{
				writer.Write("0");
			}
			writer.Write(LDIFConstants.SEP);

			// Write NewSuperior if this move is to a new parent container
			if (!OldDistinguishedName.IsRoot)
			{
				var oldParentDN = OldDistinguishedName.GetParent();
				var newDnParent = NewDistinguishedName.GetParent();

				if (oldParentDN != newDnParent)
				{
					writer.Write(NewSuperiorString);
					var parentDNString = newDnParent.ToString();
					LDIFDNSpec.WriteDNString(writer, parentDNString);
					writer.Write(LDIFConstants.SEP);
				}
			}
		}
	}
}
