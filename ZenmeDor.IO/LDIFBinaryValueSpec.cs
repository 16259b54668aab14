/*
 * Holds raw bytes and writes them base64-encoded after "::" and FILL; Value returns the same
 * base64 text.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	public class LDIFBinaryValueSpec : ILDIFValueSpec
	{
		private readonly byte[] _Value;

		public LDIFBinaryValueSpec(byte[] value)
		{
			_Value = value;
		}

		public string Value
		{
			// The bytes are encoded again on each read; no encoded form is stored.
			get { return Convert.ToBase64String(_Value); }
		}

		public void WriteComponent(TextWriter writer)
		{
			writer.Write(LDIFConstants.Colon);
			writer.Write(LDIFConstants.Colon);
			writer.Write(LDIFConstants.FILL);
			writer.Write(Convert.ToBase64String(_Value));
		}
	}
}
