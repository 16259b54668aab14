/*
 * Writes one LDIF attribute line from a required attribute description and value spec: the
 * description, then the value spec's own separator and value, then SEP.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.IO;

	public class LDIFAttrvalSpec : ILDIFAttrvalSpec
	{
		private readonly ILdapAttributeDescription _Description;
		private readonly ILDIFValueSpec _ValueSpec;

		public LDIFAttrvalSpec(ILdapAttributeDescription description, ILDIFValueSpec valueSpec)
		{
			if (description == null)
				throw new ArgumentNullException("description");

			if (valueSpec == null)
				throw new ArgumentNullException("valueSpec");

			_Description = description;
			_ValueSpec = valueSpec;
		}

		public ILdapAttributeDescription Description
		{
			get
			{
				return _Description;
			}
		}

		public ILDIFValueSpec ValueSpec
		{
			get
			{
				return _ValueSpec;
			}
		}

		public void WriteComponent(TextWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			// When the value spec's Value is null the attribute is dropped entirely, with no
			// description or line break written.
			if (_ValueSpec.Value != null)
			{
				_Description.WriteComponent(writer);
				_ValueSpec.WriteComponent(writer);
				writer.Write(LDIFConstants.SEP);
			}
		}
	}
}
