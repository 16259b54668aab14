/*
 * Base for change records: WriteComponent writes the dn, SEP and "changetype: ", then calls the
 * subclass's WriteComponentDetails, which writes the type keyword and the rest of the record.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	public abstract class LDIFChangeRecordBase : ILDIFChangeRecord
	{
		private const string ChangeTypeLiteral = "changetype:";
		private readonly ILDIFDNSpec _DN;

		protected LDIFChangeRecordBase(ILDIFDNSpec dn)
		{
			if (dn == null)
				throw new ArgumentNullException("dn");

			_DN = dn;
		}

		public ILDIFDNSpec DN
		{
			get
			{
				return _DN;
			}
		}

		public void WriteComponent(TextWriter writer)
		{
			// dn-spec SEP changetype-spec SEP
			if (writer == null)
				throw new ArgumentNullException("writer");

			_DN.WriteComponent(writer);
			writer.Write(LDIFConstants.SEP);
			writer.Write(ChangeTypeLiteral);
			// The space after "changetype:" is written here, so WriteComponentDetails starts right
			// at the keyword.
			writer.Write(" ");
			WriteComponentDetails(writer);
		}

		protected abstract void WriteComponentDetails(TextWriter writer);
	}
}
