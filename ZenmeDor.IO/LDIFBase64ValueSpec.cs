/*
 * Writes a string that is already base64 text as "::", FILL and the value, e.g. "xyz" becomes "::
 * xyz", without encoding it again.
 */
namespace ZenmeDor.IO
{
	using System.IO;

	public class LDIFBase64ValueSpec : ILDIFValueSpec
	{
		private const string Base64ValueFormat = "{0}{0}{1}{2}";
		private readonly string _Value;

		public LDIFBase64ValueSpec(string value)
		{
			_Value = value;
		}

		public void WriteComponent(TextWriter writer)
		{
			writer.Write(string.Format(Base64ValueFormat, LDIFConstants.Colon, LDIFConstants.FILL, _Value));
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
