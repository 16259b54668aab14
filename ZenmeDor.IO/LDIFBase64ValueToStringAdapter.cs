/*
 * Decodes base64 text and reads the bytes as UTF-8, the reverse of LDIFStringToBase64ValueAdapter.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.Text;

	public static class LDIFBase64ValueToStringAdapter
	{
		private static readonly UTF8Encoding Utf8Encoder;

		static LDIFBase64ValueToStringAdapter()
		{
			Utf8Encoder = new UTF8Encoding();
		}

		public static string Transform(string sourceValue)
		{
			// Throws FormatException when the input is not valid base64.
			byte[] bytes = Convert.FromBase64String(sourceValue);
			return Utf8Encoder.GetString(bytes);
		}
	}
}
