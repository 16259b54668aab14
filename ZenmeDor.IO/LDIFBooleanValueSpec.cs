/*
 * Writes a bool as the LDIF value ": TRUE" or ": FALSE".
 */
namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	public class LDIFBooleanValueSpec : ILDIFValueSpec
	{
		private readonly bool _Value;

		public LDIFBooleanValueSpec(bool value)
		{
			_Value = value;
		}

		public string Value
		{
			// bool.ToString gives "True" or "False", which ToUpper turns into the upper-case
			// forms.
			get { return _Value.ToString().ToUpper(); }
		}

		public void WriteComponent(TextWriter writer)
		{
			writer.Write(LDIFConstants.Colon);
			writer.Write(LDIFConstants.FILL);
			writer.Write(_Value.ToString().ToUpper());
		}
	}
}
