/*
 * Shared literals for writing and parsing LDIF text.
 */
namespace ZenmeDor.IO
{
	using System;

	public static class LDIFConstants
	{
		/// <summary>
		/// SEP is the platform's line ending, so output differs between Windows and Unix hosts.
		/// </summary>
		public static readonly string SEP = Environment.NewLine;
		public const string FILL = " ";
		public const string Colon = ":";
		public const string HyphenLiteral = "-";
		public const string ObjectClass = "objectClass";
		public const string VersionSpecAttributeName = "version";
		public const string DeleteAttributeName = "delete";
		public const string ReplaceAttributeName = "replace";
		public const string AddAttributeName = "add";
		public const string ModRdnAttributeName = "modrdn";
		public const string ModifyObjectChangeTypeValue = "modify";

		/// <summary>
		/// Keys that LDIFChangeObjectToLDIFChangeModifyAdapter treats as opening a new modification
		/// block rather than as attribute values.
		/// </summary>
		public static readonly string[] AttributeModificationAttributeNames = new string[] {
            AddAttributeName,
            DeleteAttributeName,
            ModRdnAttributeName,
            ReplaceAttributeName,
        };

		/// <summary>
		/// Base64Separator is ":: " and StandardSeparator ": "; the reader tests the base64 one
		/// first because ": " also occurs inside ":: ".
		/// </summary>
		public static readonly string Base64Separator = string.Format("{0}{0}{1}", Colon, FILL);
		public static readonly string StandardSeparator = string.Format("{0}{1}", Colon, FILL);
	}
}
