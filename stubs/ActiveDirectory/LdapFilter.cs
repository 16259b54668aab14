// Part of the Active Directory stand-in (see StandInDirectory.cs): a DirectorySearcher's filter (RFC 4515: and, or,
// not, equality, ordering, presence and substrings) read into the LDAP gateway's filter nodes, which evaluate it on
// the stored objects (StandInEntry): names and values ignore case, integers compare as numbers.
namespace System.DirectoryServices
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Elmerio.Product.IdentityBroker.Filters;
    using Elmerio.Product.IdentityBroker.Rfc2251;

    /// <summary>
    /// Reads an LDAP filter into a test of a <see cref="StandInEntry"/>.
    /// </summary>
    internal static class LdapFilter
    {
        private static readonly Regex Item = new Regex(@"^([A-Za-z0-9][A-Za-z0-9;.-]*)(=|<=|>=|~=)(.*)$", RegexOptions.Singleline);

        public static FilterBase Parse(string filter)
        {
            var text = (filter ?? string.Empty).Trim();
            if (!text.StartsWith("("))
            {
                text = "(" + text + ")";
            }
            var position = 0;
            try
            {
                var test = ParseFilter(text, ref position);
                if (position == text.Length)
                {
                    return test;
                }
            }
            catch (SystemException)
            {
                // A malformed filter runs past its end or into a part that is not an item.
            }
            throw new ArgumentException("The (" + filter + ") search filter is invalid.");
        }

        private static FilterBase ParseFilter(string text, ref int position)
        {
            if (text[position++] != '(')
            {
                throw new FormatException();
            }
            FilterBase test;
            var kind = text[position];
            if (kind == '!' && text[position + 1] != '(')
            {
                // Active Directory also takes a negated item without its own parentheses, (!uSNChanged<=100),
                // which is read as (!(uSNChanged<=100)).
                position++;
                test = new NotFilter(ParseItemTo(text, ref position));
            }
            else if (kind == '&' || kind == '|' || kind == '!')
            {
                position++;
                var parts = new List<FilterBase>();
                while (text[position] == '(')
                {
                    parts.Add(ParseFilter(text, ref position));
                }
                if (parts.Count == 0 || (kind == '!' && parts.Count != 1))
                {
                    throw new FormatException();
                }
                test = kind == '&' ? new AndFilter(parts) : kind == '|' ? new OrFilter(parts) : (FilterBase)new NotFilter(parts[0]);
            }
            else
            {
                test = ParseItemTo(text, ref position);
            }
            if (text[position++] != ')')
            {
                throw new FormatException();
            }
            return test;
        }

        private static FilterBase ParseItemTo(string text, ref int position)
        {
            var end = text.IndexOf(')', position);
            var item = text.Substring(position, end - position);
            position = end;
            return ParseItem(item);
        }

        private static FilterBase ParseItem(string item)
        {
            var match = Item.Match(item);
            if (!match.Success)
            {
                throw new FormatException();
            }
            var attribute = match.Groups[1].Value;
            var operation = match.Groups[2].Value;
            var value = match.Groups[3].Value;
            if (operation == "=" && value == "*")
            {
                return new PresentFilter(attribute);
            }
            if (operation == "=" && value.Contains("*"))
            {
                var pieces = value.Split('*').Select(Unescape).ToArray();
                return new SubstringFilter(attribute, pieces[0].Length == 0 ? null : pieces[0], pieces.Skip(1).Take(pieces.Length - 2).ToList(),
                    pieces[pieces.Length - 1].Length == 0 ? null : pieces[pieces.Length - 1]);
            }
            var assertion = new RfcAttributeValueAssertion(attribute, Encoding.UTF8.GetBytes(Unescape(value)));
            return operation == "<=" || operation == ">=" ? new OrderingFilter(assertion, operation == ">=") : (FilterBase)new EqualityFilter(assertion);
        }

        private static string Unescape(string value)
        {
            return Regex.Replace(value, @"\\([0-9A-Fa-f]{2})", escape => ((char)Convert.ToByte(escape.Groups[1].Value, 16)).ToString());
        }
    }
}
