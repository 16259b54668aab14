using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// http://tools.ietf.org/html/rfc4512
	/// </summary>
    public class LdapSchema
    {
        #region Constructors

        /// <summary>
        /// Convert a search result entry into an Ldap Schema
        /// </summary>
        public LdapSchema(SearchResultEntry entry)
        {
            // Attribute types are keyed by each of their names, in any letter case, as object
            // classes and entries may use any of them (e.g. cn and commonName).
            IDictionary<string, LdapAttributeDefinition> attributes = new Dictionary<string, LdapAttributeDefinition>(StringComparer.OrdinalIgnoreCase);
            entry.Attributes["AttributeTypes"].Values
                 .Select(attr => new LdapAttributeDefinition(attr))
                 .Visit(attr => attr.Names.Visit(name => attributes[name] = attr));
            Attributes = attributes;
            // Created before the object classes are built because each definition receives this
            // dictionary and can look up classes already added.
            ObjectClasses = new Dictionary<string, LdapObjectClassDefinition>(StringComparer.OrdinalIgnoreCase);
            // Assigning by indexer means a later class with a repeated name replaces the earlier
            // one instead of throwing.
            entry.Attributes["ObjectClasses"].Values
                 .Select(attr => new LdapObjectClassDefinition(attr, attributes, ObjectClasses))
                 .Visit(objectClass => ObjectClasses[objectClass.Name] = objectClass);
        }

        /// <summary>
        /// LdapSchema
        /// </summary>
        public LdapSchema(IEnumerable<LdapObjectClassDefinition> objectClasses)
        {
            ObjectClasses = objectClasses.ToDictionary(objectClass => objectClass.Name);
            // The attribute types are those the object classes use.
            Attributes = ObjectClasses.Values.SelectMany(objectClass => objectClass.Attributes.Values)
                                      .GroupBy(attr => attr.Name)
                                      .ToDictionary(group => group.Key, group => group.First());
        }
        #endregion

        #region Properties
        /// <summary>
        /// objectClasses
        /// </summary>
        public IDictionary<string, LdapObjectClassDefinition> ObjectClasses { get; private set; }

        /// <summary>
        /// attributeTypes, by name
        /// </summary>
        public IDictionary<string, LdapAttributeDefinition> Attributes { get; private set; }
        #endregion

        #region Methods
        public LdapSchema Merge(LdapSchema other)
        {
            // Classes from this schema are added first, so on a name clash this schema's
            // definition wins and the other's is dropped.
            ISet<LdapObjectClassDefinition> all = new HashSet<LdapObjectClassDefinition>(ObjectClasses.Values, new ObjectClassNameComparer());
            other.ObjectClasses.Values.Visit(objectClass => all.Add(objectClass));
            return new LdapSchema(all);
        }

        #endregion
    }

    /// <summary>
    /// Compares object classes by name alone, case-sensitively; a null name makes GetHashCode
    /// throw.
    /// </summary>
    public class ObjectClassNameComparer : IEqualityComparer<LdapObjectClassDefinition>
    {
        #region IEqualityComparer<LdapObjectClassDefinition> Members
        public bool Equals(LdapObjectClassDefinition x, LdapObjectClassDefinition y)
        {
            return string.Equals(x.Name, y.Name, StringComparison.InvariantCulture);
        }

        public int GetHashCode(LdapObjectClassDefinition obj)
        {
            return obj.Name.GetHashCode();
        }
        #endregion
    }
}
