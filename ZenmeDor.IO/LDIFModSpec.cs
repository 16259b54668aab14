/*
 * One modification block of a modify record: a header such as "replace: mail", the attribute lines
 * to apply, and a closing "-" line. The mod type is mapped to its keyword through one shared
 * LDIFModSpecTypeToStringAdapter.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	public class LDIFModSpec : ILDIFModSpec
	{
		private const string HyphenLiteral = "-";

		private static readonly IValueAdapter<string, LDIFModSpecType> ModTypeAdapter;

		private readonly ILdapAttributeDescription _AttributeDescription;
		private readonly System.Collections.Generic.IEnumerable<ILDIFAttrvalSpec> _Attributes;
		private readonly LDIFModSpecType _ModType;

		static LDIFModSpec()
		{
			ModTypeAdapter = new LDIFModSpecTypeToStringAdapter();
		}

		public LDIFModSpec(LDIFModSpecType modType, ILdapAttributeDescription attributeDescription, System.Collections.Generic.IEnumerable<ILDIFAttrvalSpec> attributes)
		{
			if (attributeDescription == null)
				throw new ArgumentNullException("attributeDescription");

			if (attributes == null)
				throw new ArgumentNullException("attributes");

			_ModType = modType;
			_Attributes = attributes;
			_AttributeDescription = attributeDescription;
		}

		public LDIFModSpecType ModType
		{
			get
			{
				return _ModType;
			}
		}

		public ILdapAttributeDescription AttributeDescription
		{
			get
			{
				return _AttributeDescription;
			}
		}

		public System.Collections.Generic.IEnumerable<ILDIFAttrvalSpec> Attributes
		{
			get
			{
				return _Attributes;
			}
		}

		public void WriteComponent(TextWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			// The keyword already ends with a colon, so the header is that keyword, FILL and the
			// description, e.g. "add:" then " " then the attribute name.
			writer.Write(ModTypeAdapter.Transform(_ModType));
			writer.Write(LDIFConstants.FILL);
			_AttributeDescription.WriteComponent(writer);
			writer.Write(LDIFConstants.SEP);
			// An empty attribute list is allowed and writes just the header and the "-" line;
			// LDIFAttrvalSpec entries with a null value write nothing.
			foreach (ILDIFAttrvalSpec spec in _Attributes)
			{
				spec.WriteComponent(writer);
			}

			// The "-" line closes the block, so several blocks can follow one another within one
			// modify record.
			writer.Write(HyphenLiteral);
			writer.Write(LDIFConstants.SEP);
		}
	}
}
