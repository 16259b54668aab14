/*
 * Parses a textual LDAP search filter, such as (&(cn=a*)(!(sn=b))), into a tree of filter objects.
 * FromString hands a character enumerator to FromEnumerator, which reads one parenthesized filter.
 * The and, or and not readers call FromEnumerator again for each nested filter, all advancing the
 * same enumerator. A simple filter is cut at its comparison operator and built by a factory chosen
 * by that operator. The equality factory then picks a presence, equality or substring filter.
 */
namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	public static class LdapFilterFactory
	{
		public static ILdapFilter FromString(string filter)
		{
			return FromEnumerator(filter.GetEnumerator());
		}
		
		/// <summary>
		/// Each call first advances the enumerator, reads one filter and leaves the enumerator on
		/// that filter's closing parenthesis. A null result means a close parenthesis came first,
		/// which ends an and or or list.
		/// </summary>
		private static ILdapFilter FromEnumerator(CharEnumerator enumerator)
		{
			if (!enumerator.MoveNext())
			{
				throw new ArgumentException("Unable to parse LDAP filter from empty string.");
			}

			if (enumerator.Current == CloseParen)
			{
				return null;
			}

			if (enumerator.Current != OpenParen)
			{
				throw new ArgumentException("LDAP filter must start with open parenthesis.");
			}

			if (!enumerator.MoveNext())
			{
				throw new ArgumentException("Unexpected of of LDAP filter.");
			}

			// An &, | or ! right after the open parenthesis selects a nested reader, which starts
			// with the enumerator still on that character.
			if (NestedFilterFactories.TryGetValue(enumerator.Current, out var factory))
			{
				return factory(enumerator);
			}

			var builder = new StringBuilder();

			// Gathers the text up to the close parenthesis, or up to the end of the string if none
			// comes; the parenthesis is consumed but not kept, so (cn=ab*) yields cn=ab*.
			do
			{
				builder.Append(enumerator.Current);
			} while (enumerator.MoveNext() && enumerator.Current != CloseParen);

			// The cut is made at the earliest position where any operator matches, so for cn~=x
			// the ~ at index 2 yields ~= before the = at index 3 is reached.
			var parsed = Split(builder.ToString(), Operators);
			var attr = parsed[0];
			var op = parsed[1];
			var val = parsed[2];

			if (AttributeValueAssertionFilterFactories.TryGetValue(op, out var assertionFactory))
			{
				return assertionFactory(attr, val);
			}
			
			throw new NotSupportedException("Unknown LDAP filter.");
		}

		/// <summary>
		/// A not filter takes exactly one inner filter. The close parenthesis that follows is
		/// consumed here, so the caller's loop goes on to any further filters in its list.
		/// </summary>
		private static ILdapFilter NotFilter(CharEnumerator enumerator)
		{
			var inner = FromEnumerator(enumerator);
			enumerator.MoveNext();
			return new LdapNotFilter(inner);
		}

		private static ILdapFilter OrFilter(CharEnumerator enumerator)
		{
			var filters = new List<ILdapFilter>();
			ILdapFilter filter;

			// Works the same way as the and reader below.
			while ((filter = FromEnumerator(enumerator)) != null)
			{
				filters.Add(filter);
			}

			return new LdapOrFilter(filters);
		}

		private static ILdapFilter AndFilter(CharEnumerator enumerator)
		{
			var filters = new List<ILdapFilter>();
			ILdapFilter filter;

			// For (&(a=1)(b=2)) the loop collects a=1 and b=2, then the next call reads the final
			// ) and returns null, which ends the loop and consumes the and's own close
			// parenthesis. (&) gives an empty list.
			while ((filter = FromEnumerator(enumerator)) != null)
			{
				filters.Add(filter);
			}

			return new LdapAndFilter(filters);
		}

		private static ILdapFilter PresentEqualitySubstringFilter(string attr, string val)
		{
			// A value of exactly * is a presence test; any other value without a * is an equality
			// match.
			if (val == PresentFilterIdentifier)
			{
				return new LdapPresentFilter(attr);
			}

			// Example: ab*c* splits into ab, c and an empty string. The non-blank first part
			// leaves prefix true, and the empty last part is removed with suffix set false, giving
			// parts ab and c. The value *x gives the single part x with prefix false and suffix
			// true.
			var substrings = val.Split(Wildcard).ToList();

			if (substrings.Count == 1)
			{
				return new LdapEqualityMatchFilter(attr, val);
			}

			var prefix = true;

			if (string.IsNullOrWhiteSpace(substrings.First()))
			{
				prefix = false;
				substrings.RemoveAt(0);
			}

			var suffix = true;

			if (string.IsNullOrEmpty(substrings.Last()))
			{
				suffix = false;
				substrings.RemoveAt(substrings.Count - 1);
			}

			return new LdapSubstringFilter(attr, substrings, prefix, suffix);
		}

		/// <summary>
		/// Returns attribute, operator and value, with the value keeping any later operator
		/// characters. Throws an ArgumentException with no message when no operator appears, as in
		/// (cn).
		/// </summary>
		private static string[] Split(string str, string[] delims)
		{
			var charArr = str.ToCharArray();

			for (var i = 0; i < str.Length; i++)
			{
				var delim = delims.FirstOrDefault(d => StartsFrom(charArr, d, i));

				if (delim != null)
				{
					return new[]
					{
						str.Substring(0, i),
						delim,
						str.Substring(i + delim.Length)
					};
				}
			}

			throw new ArgumentException();
		}

		/// <summary>
		/// True when every character of prefix equals the character at the same offset from
		/// startPos.
		/// </summary>
		private static bool StartsFrom(char[] chars, string prefix, int startPos)
		{
			return !prefix.Where((c, i) => c != chars[startPos + i]).Any();
		}

		private static readonly Dictionary<char, Func<CharEnumerator, ILdapFilter>> NestedFilterFactories = new Dictionary<char, Func<CharEnumerator, ILdapFilter>>
		{
			{AndFilterIdentifier, AndFilter},
			{OrFilterIdentifier, OrFilter},
			{NotFilterIdentifier, NotFilter}	
		};

		private static readonly Dictionary<string, Func<string, string, ILdapFilter>> AttributeValueAssertionFilterFactories = new Dictionary<string, Func<string, string, ILdapFilter>>
		{
			{EqualityMatchOperator, PresentEqualitySubstringFilter},
			{ApproxMatchOperator, (attr, val) => new LdapApproxMatchFilter(attr, val)},
			{GreaterOrEqualOperator, (attr, val) => new LdapGreaterOrEqualFilter(attr, val)},
			{LessOrEqualOperator, (attr, val) => new LdapLessOrEqualFilter(attr, val)}
		};
		private static readonly string[] Operators = { EqualityMatchOperator, ApproxMatchOperator, LessOrEqualOperator, GreaterOrEqualOperator };

		private const char CloseParen = ')';
		private const char OpenParen = '(';
		private const char AndFilterIdentifier = '&';
		private const char OrFilterIdentifier = '|';
		private const char NotFilterIdentifier = '!';

		private const string ApproxMatchOperator = "~=";
		private const string GreaterOrEqualOperator = ">=";
		private const string LessOrEqualOperator = "<=";
		private const string EqualityMatchOperator = "=";

		private const string PresentFilterIdentifier = "*";
		private const char Wildcard = '*';
	}
}
