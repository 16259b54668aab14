/*
 * Builds the LDAP or filter: the child filters become the elements of a constructed sequence under
 * context tag [1], and its string form nests the children's own string forms inside
 * OrFilterTemplate.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;
    using static Asn1Tag;

    /// <summary>
    /// Represents the <![CDATA[<or>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.5.1.4</para>
    /// </remarks>
    public class LdapOrFilter : Asn1SequenceBase<IAsn1Object>, ILdapFilter
    {
        public static readonly Asn1Tag DefinedTag = Context(1, true);

        public LdapOrFilter(IEnumerable<ILdapFilter> filters)
            : base(DefinedTag, filters)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.OrFilterObjectTypeName; }
        }

        public override string ToString()
        {
            // Children are joined with no separator, so children whose strings are X and Y give XY
            // before the template wraps them; with no children an empty string is wrapped.
            return string.Format(LdapResources.OrFilterTemplate, string.Join(string.Empty, this.AsEnumerable().Select(obj => obj.ToString())));
        }
    }
}
