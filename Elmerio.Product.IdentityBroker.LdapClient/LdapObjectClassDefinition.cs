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
			// NAME is one quoted name or a list such as ( 'pilotPerson' 'newPilotPerson' ); Name is the first.
			this.Name = parsed["NAME"].Split(new[] { '(', ')', ' ', '\'' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
			this.Description = parsed["DESC"];
			this.Obsolete = !string.IsNullOrEmpty(parsed["OBSOLETE"]);
			// Superclasses must already be in the given dictionary; a missing name throws
			// KeyNotFoundException. An attribute the server does not publish (slapd hides
			// subtreeSpecification) is left out.
			this.Super = GetItems(parsed["SUP"]).Select(obj => existingObjectClasses[obj]);
			this.Type = parsed["TYPE"];

			this.Must = GetItems(parsed["MUST"]).Where(existingAttributeDefinitions.ContainsKey).Select(attr => existingAttributeDefinitions[attr]);
			this.May = GetItems(parsed["MAY"]).Where(existingAttributeDefinitions.ContainsKey).Select(attr => existingAttributeDefinitions[attr]);

			// Inherited attributes are listed first; an attribute a class repeats from its superclass
			// (or lists under two names) is kept once.
			this.Attributes = this.Super.SelectMany(sup => sup.Attributes.Values).Concat(this.Must).Concat(this.May).GroupBy(attr => attr.Name).ToDictionary(group => group.Key, group => group.First());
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
