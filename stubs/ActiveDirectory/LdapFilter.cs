// Part of the Active Directory stand-in (see StandInDirectory.cs): a DirectorySearcher's filter (RFC 4515: and, or,
// not, equality, ordering, presence and substrings) evaluated on the stored objects, as Active Directory does it:
// names and values ignore case, integers compare as numbers, objectCategory=person matches the category's DN.
namespace System.DirectoryServices
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Turns an LDAP filter into a test of a <see cref="StandInEntry"/>.
    /// </summary>
    internal static class LdapFilter
    {
        private static readonly Regex Item = new Regex(@"^([A-Za-z0-9][A-Za-z0-9;.-]*)(=|<=|>=|~=)(.*)$", RegexOptions.Singleline);

        public static Func<StandInEntry, bool> Parse(string filter)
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

        private static Func<StandInEntry, bool> ParseFilter(string text, ref int position)
        {
            if (text[position++] != '(')
            {
                throw new FormatException();
            }
            Func<StandInEntry, bool> test;
            var kind = text[position];
            if (kind == '!' && text[position + 1] != '(')
            {
                // The AD changes check negates an item without its own parentheses, (!uSNChanged<=100),
                // which is read as (!(uSNChanged<=100)).
                position++;
                var negated = ParseItemTo(text, ref position);
                test = entry => !negated(entry);
            }
            else if (kind == '&' || kind == '|' || kind == '!')
            {
                position++;
                var parts = new List<Func<StandInEntry, bool>>();
                while (text[position] == '(')
                {
                    parts.Add(ParseFilter(text, ref position));
                }
                if (parts.Count == 0 || (kind == '!' && parts.Count != 1))
                {
                    throw new FormatException();
                }
                test = kind == '&' ? entry => parts.All(part => part(entry))
                    : kind == '|' ? entry => parts.Any(part => part(entry))
                    : (Func<StandInEntry, bool>)(entry => !parts[0](entry));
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

        private static Func<StandInEntry, bool> ParseItemTo(string text, ref int position)
        {
            var end = text.IndexOf(')', position);
            var item = text.Substring(position, end - position);
            position = end;
            return ParseItem(item);
        }

        private static Func<StandInEntry, bool> ParseItem(string item)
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
                return entry => entry.Values(attribute).Any();
            }
            if (operation == "=" && value.Contains("*"))
            {
                var pieces = value.Split('*').Select(Unescape).ToArray();
                return entry => entry.Values(attribute).Any(stored => Substrings(stored, pieces));
            }
            var asserted = Unescape(value);
            switch (operation)
            {
                case "<=":
                    return entry => entry.Values(attribute).Any(stored => Compare(stored, asserted) <= 0);
                case ">=":
                    return entry => entry.Values(attribute).Any(stored => Compare(stored, asserted) >= 0);
                default:
                    return entry => entry.Values(attribute).Any(stored => Compare(stored, asserted) == 0
                        || (attribute.Equals("objectCategory", StringComparison.OrdinalIgnoreCase)
                            && stored.StartsWith("CN=" + asserted + ",", StringComparison.OrdinalIgnoreCase)));
            }
        }

        private static bool Substrings(string stored, string[] pieces)
        {
            if (!stored.StartsWith(pieces[0], StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var at = pieces[0].Length;
            for (var i = 1; i < pieces.Length - 1; i++)
            {
                var found = stored.IndexOf(pieces[i], at, StringComparison.OrdinalIgnoreCase);
                if (found < 0)
                {
                    return false;
                }
                at = found + pieces[i].Length;
            }
            var last = pieces[pieces.Length - 1];
            return stored.Length - at >= last.Length && stored.EndsWith(last, StringComparison.OrdinalIgnoreCase);
        }

        private static int Compare(string stored, string asserted)
        {
            long storedNumber;
            long assertedNumber;
            if (long.TryParse(stored, NumberStyles.Integer, CultureInfo.InvariantCulture, out storedNumber)
                && long.TryParse(asserted, NumberStyles.Integer, CultureInfo.InvariantCulture, out assertedNumber))
            {
                return storedNumber.CompareTo(assertedNumber);
            }
            return string.Compare(stored, asserted, StringComparison.OrdinalIgnoreCase);
        }

        private static string Unescape(string value)
        {
            return Regex.Replace(value, @"\\([0-9A-Fa-f]{2})", escape => ((char)Convert.ToByte(escape.Groups[1].Value, 16)).ToString());
        }
    }
}
