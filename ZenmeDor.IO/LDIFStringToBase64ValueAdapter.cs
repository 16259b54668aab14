/*
 * Encodes a string's UTF-8 bytes as base64, the form written after "::" for values and names that
 * are not safe strings.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.Text;

	public static class LDIFStringToBase64ValueAdapter
	{
		private static readonly UTF8Encoding Utf8Encoder;

		static LDIFStringToBase64ValueAdapter()
		{
			Utf8Encoder = new UTF8Encoding();
		}

		public static string Transform(string sourceValue)
		{
			return Convert.ToBase64String(Utf8Encoder.GetBytes(sourceValue));
		}
	}
}
