/*
 * A change record that writes "delete" and SEP after the base class's dn and "changetype: " text;
 * it carries no attributes.
 */
namespace ZenmeDor.IO
{
	using System.IO;

	public class LDIFChangeDelete : LDIFChangeRecordBase, ILDIFChangeDelete
	{
		private const string DeleteLiteral = "delete";

		public LDIFChangeDelete(ILDIFDNSpec dn)
			: base(dn)
		{
		}

		protected override void WriteComponentDetails(TextWriter writer)
		{
			writer.Write(DeleteLiteral);
			writer.Write(LDIFConstants.SEP);
		}
	}
}
