/*
 * Turns LDAP object class definitions into schema types and remembers each type it builds by name,
 * so that later classes can inherit their superclasses' attributes. Superclasses are resolved only
 * from that memory. Callers must therefore transform a superclass before any class that names it,
 * or the dictionary lookup throws.
 */
namespace Elmerio.Product.IdentityBroker
{
    using Microsoft.MetadirectoryServices;
    using System.Collections.Generic;
    using System.Linq;

    public class SchemaEntryToObjectClassAdapter
    {
        private readonly IDictionary<string, SchemaAttribute> _AttributeTypes;
        private readonly IDictionary<string, SchemaType> _ObjectClasses;

        public SchemaEntryToObjectClassAdapter(IDictionary<string, SchemaAttribute> attributeTypes)
        {
            _AttributeTypes = attributeTypes;
            _ObjectClasses = new Dictionary<string, SchemaType>();
        }

        public SchemaType Transform(LdapObjectClassDefinition schemaEntry)
        {
            var name = schemaEntry.Name;
            var must = schemaEntry.Must.Select(attr => attr.Name);
            var may = schemaEntry.May.Select(attr => attr.Name);
            var allow = must.Concat(may);
            var supSchemaTypes = schemaEntry.Super.Select(sup => _ObjectClasses[sup.Name]);
            // Example: if A was built with cn and sn, and B declares may description with super A,
            // then B ends up with description, cn and sn, and Union drops any repeats.
            allow = supSchemaTypes.Aggregate(allow, (current, sup) => current.Union(sup.Attributes.Select(attr => attr.Name)));
            var objClass = SchemaType.Create(name, false);
            // Attribute names missing from the attribute map are silently left out of the type.
            allow.Where(attrname => _AttributeTypes.ContainsKey(attrname)).Select(attr => _AttributeTypes[attr]).Visit(attr => objClass.Attributes.Add(attr));
            _ObjectClasses[name] = objClass;
            return objClass;
        }
    }
}
