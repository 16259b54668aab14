/*
 * Builds an entity's DN from a template such as "CN={cn}" and the adapter's container DN. The
 * template is split on commas into components. Components reports, for each component, the fields
 * it draws on. DistinguishedName replaces each {field} with the entity's values joined by spaces
 * and escaped, then appends the container DN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker.Entity
{
    /// <summary>
    /// A DN template such as "CN={cn}": each component names the fields it is built from; the
    /// template is joined to the adapter's container DN.
    /// </summary>
    public class DistinguishedNameTemplate : IDistinguishedNameTemplate
    {
        /// <summary>
        /// Group 1 captures the field name between the braces.
        /// </summary>
        private static readonly Regex FieldPattern = new Regex(@"\{([^}]+)\}");
        private readonly string[] _Components;
        private readonly DistinguishedName _ContainerDN;

        /// <summary>Creates the template.</summary>
        public DistinguishedNameTemplate(string template, DistinguishedName containerDN)
        {
            if (template == null) throw new ArgumentNullException("template");
            _Components = template.Split(',');
            _ContainerDN = containerDN;
        }

        /// <inheritdoc />
        public IEnumerable<ITemplateDistinguishedNameComponentExecutor<IAdapterEntity, AdapterEntityValueCollectionKey>> Components
        {
            // Built anew on every read; "CN={givenName} {sn}" yields keys givenName and sn, and a
            // component without placeholders yields no keys.
            get { return _Components.Select(component => new TemplateComponent(FieldPattern.Matches(component).Cast<Match>().Select(match => match.Groups[1].Value).ToList())).ToList(); }
        }

        /// <inheritdoc />
        public IDistinguishedName DistinguishedName(IAdapterEntity entity)
        {
            // For template "CN={cn}", a cn of "Smith, J" becomes "CN=Smith\, J", and values "a"
            // and "b" of one multi-valued field become "CN=a b".
            var rdn = FieldPattern.Replace(string.Join(",", _Components), match => Escape(string.Join(" ", MultiValueValuesAdapter.ToStrings(entity.GetValueEntry(match.Groups[1].Value)))));
            // The container DN's text follows a comma, and the whole string is converted through
            // DistinguishedName's explicit cast.
            return (DistinguishedName)(rdn + "," + _ContainerDN);
        }

        private static string Escape(string value)
        {
            var text = new StringBuilder();
            foreach (var character in value)
            {
                // Each of , + " \ < > ; = gets a backslash before it, so a field value cannot add
                // or split DN parts.
                if (",+\"\\<>;=".IndexOf(character) >= 0) text.Append('\\');
                text.Append(character);
            }
            return text.ToString();
        }

        /// <summary>
        /// Holds the field names of one component; GetKey turns them into keys on each enumeration.
        /// </summary>
        private class TemplateComponent : ITemplateDistinguishedNameComponentExecutor<IAdapterEntity, AdapterEntityValueCollectionKey>
        {
            private readonly IList<string> _Fields;

            public TemplateComponent(IList<string> fields)
            {
                _Fields = fields;
            }

            public IEnumerable<AdapterEntityValueCollectionKey> GetKey()
            {
                return _Fields.Select(field => new AdapterEntityValueCollectionKey(field));
            }
        }
    }
}
