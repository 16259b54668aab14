/*
 * Writes a string value in one of three forms: ": " alone for null or empty, a space and the value
 * for a safe string, or ": " plus UTF-8 base64 otherwise.
 */
namespace ZenmeDor.IO
{
	using System.IO;

	public class LDIFValueSpec : ILDIFValueSpec
	{
		private readonly string _Value;

		public LDIFValueSpec(string value)
		{
			_Value = value;
		}

		public void WriteComponent(TextWriter writer)
		{
			if (string.IsNullOrEmpty(_Value))
			{
				// Handle empty values
				writer.Write(LDIFConstants.Colon);
				writer.Write(LDIFConstants.FILL);
			}
			else if (LDIFSafeStringFilter.IsSafe(_Value) && !_Value.HasTrailingWhitespace())
			{
				// not base 64 encoded:
				//     [value-spec]
				writer.Write(LDIFConstants.FILL);
				writer.Write(_Value);
			}
			else
			{
				// base 64 encoded:
				//     :: [value-spec-converted-to-base64]
				writer.Write(LDIFConstants.Colon);
				writer.Write(LDIFConstants.FILL);
				writer.Write(LDIFStringToBase64ValueAdapter.Transform(_Value));
			}
		}

		public string Value
		{
			get
			{
				return _Value;
			}
		}
	}
}
