namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class LdapObjectClassDefinition : Asn1OctetString
	{
		public LdapObjectClassDefinition(string definition, IDictionary<string, LdapAttributeDefinition> existingAttributeDefinitions,
			IDictionary<string, LdapObjectClassDefinition> existingObjectClasses) : base(definition)
		{
			if (definition == null)
			{
				throw new ArgumentNullException(nameof(definition));
			}

			if (existingObjectClasses == null)
			{
				throw new ArgumentNullException(nameof(existingObjectClasses));
			}
			
			var parsed = SchemaParser.ParseObjectClass(definition);

			// Indexing parsed throws if a key is absent, so the parser must supply every key here,
			// even as empty.
			this.Name = parsed["NAME"];
			this.Description = parsed["DESC"];
			this.Obsolete = !string.IsNullOrEmpty(parsed["OBSOLETE"]);
			// Superclasses and attributes must already be in the given dictionaries. These are
			// lazy selects, and a missing name throws KeyNotFoundException.
			this.Super = GetItems(parsed["SUP"]).Select(obj => existingObjectClasses[obj]);
			this.Type = parsed["TYPE"];

			this.Must = GetItems(parsed["MUST"]).Select(attr => existingAttributeDefinitions[attr]);
			this.May = GetItems(parsed["MAY"]).Select(attr => existingAttributeDefinitions[attr]);

			// Inherited attributes are listed first. ToDictionary throws if the same name appears
			// twice, for example when a class repeats an attribute from its superclass.
			this.Attributes = this.Super.SelectMany(sup => sup.Attributes.Values).Concat(this.Must).Concat(this.May).ToDictionary(attr => attr.Name);
		}

		public string Name { get; }
		public string Description { get; }
		public bool Obsolete { get; }
		public IEnumerable<LdapObjectClassDefinition> Super { get; }
		public string Type { get; }
		public IDictionary<string, LdapAttributeDefinition> Attributes { get; }
		public IEnumerable<LdapAttributeDefinition> Must { get; }
		public IEnumerable<LdapAttributeDefinition> May { get; }

		private static IEnumerable<string> GetItems(string itemList)
		{
			if (string.IsNullOrWhiteSpace(itemList))
			{
				return Enumerable.Empty<string>();
			}

			// A single name has no parentheses. A list looks like "( a $ b )" and is split on '$'.
			if (itemList[0] != OpenParen)
			{
				return new[] {itemList.Trim()};
			}

			return itemList.Trim(OpenParen, CloseParen).Split(OidSeparator).Select(s => s.Trim());
		}

		private const char OpenParen = '(';
		private const char CloseParen = ')';
		private const char OidSeparator = '$';
	}
}
