/*
 * A modify change record: after the base class's dn and "changetype: ", it writes "modify", SEP,
 * then each modification block in sequence order.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	public class LDIFChangeModify : LDIFChangeRecordBase, ILDIFChangeModify
	{
		private readonly IEnumerable<ILDIFModSpec> _Modifiers;

		public LDIFChangeModify(ILDIFDNSpec dn, IEnumerable<ILDIFModSpec> modifiers)
			: base(dn)
		{
			if (modifiers == null)
				throw new ArgumentNullException("modifiers");

			_Modifiers = modifiers;
		}

		public IEnumerable<ILDIFModSpec> Modifiers
		{
			get { return _Modifiers; }
		}

		protected override void WriteComponentDetails(TextWriter writer)
		{
			writer.Write("modify");
			writer.Write(LDIFConstants.SEP);
			// An LDIFModSpec ends its block with its own "-" line, so no separator is written
			// between blocks here.
			foreach (ILDIFModSpec spec in _Modifiers)
			{
				spec.WriteComponent(writer);
			}
		}
	}
}
