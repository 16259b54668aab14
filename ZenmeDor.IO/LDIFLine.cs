/*
 * One parsed LDIF line split into attribute name and value, with a flag telling whether the line
 * used the "::" base64 separator.
 */
namespace ZenmeDor.IO
{
	public struct LDIFLine
	{
		public LDIFLine(string attributeDescription, string attributeValue, bool base64Encoded)
			: this()
		{
			AttributeDescription = attributeDescription;
			AttributeValue = attributeValue;
			Base64Encoded = base64Encoded;
		}

		public string AttributeDescription { get; set; }
		public string AttributeValue { get; set; }
		public bool Base64Encoded { get; set; }
	}
}
