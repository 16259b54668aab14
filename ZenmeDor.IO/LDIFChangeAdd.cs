/*
 * A change record for adding an entry: the base class writes the dn and "changetype: ", then this
 * writes "add", SEP and each attribute line in the order the sequence yields them.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	public class LDIFChangeAdd : LDIFChangeRecordBase, ILDIFChangeAdd
	{
		private readonly IEnumerable<ILDIFAttrvalSpec> _Attributes;

		public LDIFChangeAdd(ILDIFDNSpec dn, IEnumerable<ILDIFAttrvalSpec> attributes)
			: base(dn)
		{
			if (attributes == null)
				throw new ArgumentNullException("attributes");

			// The sequence itself is kept, and the foreach in WriteComponentDetails enumerates it
			// again on every write.
			_Attributes = attributes;
		}

		public IEnumerable<ILDIFAttrvalSpec> Attributes
		{
			get { return _Attributes; }
		}

		protected override void WriteComponentDetails(TextWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			writer.Write(LDIFConstants.AddAttributeName);
			writer.Write(LDIFConstants.SEP);
			foreach (ILDIFAttrvalSpec spec in _Attributes)
			{
				spec.WriteComponent(writer);
			}
		}
	}
}
