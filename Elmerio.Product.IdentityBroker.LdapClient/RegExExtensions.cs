namespace RegExExtensions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Builds regular expression text from parts, and reads the named groups of a match.
	/// </summary>
	public static class RegExExtensions
	{
		private static readonly char[] TrimmedCharacters = { ' ', '\t', '\'' };

		/// <summary>
		/// Any one of the alternatives: <c>(?:a|b|c)</c>.
		/// </summary>
		public static string Or(string first, params string[] others)
		{
			return Noncapture(string.Join("|", new[] { first }.Concat(others)));
		}

		/// <summary>
		/// One or more repeats: <c>(?:a)+</c>.
		/// </summary>
		public static string OneOrMore(string pattern)
		{
			return Noncapture(pattern) + "+";
		}

		/// <summary>
		/// Zero or more repeats: <c>(?:a)*</c>.
		/// </summary>
		public static string ZeroOrMore(string pattern)
		{
			return Noncapture(pattern) + "*";
		}

		/// <summary>
		/// Zero or one occurrence: <c>(?:a)?</c>.
		/// </summary>
		public static string Optional(string pattern)
		{
			return Noncapture(pattern) + "?";
		}

		/// <summary>
		/// A group that captures nothing: <c>(?:a)</c>.
		/// </summary>
		public static string Noncapture(string pattern)
		{
			return $"(?:{pattern})";
		}

		/// <summary>
		/// A group captured under a name: <c>(?&lt;name&gt;a)</c>.
		/// </summary>
		public static string NamedCapture(string pattern, string name)
		{
			return $"(?<{name}>{pattern})";
		}

		/// <summary>
		/// Matches the whole input against a pattern and returns every named group of the pattern, with its text
		/// stripped of surrounding blanks and single quotes; a group that took no part in the match gives an empty string.
		/// </summary>
		/// <param name="input">The text to match.</param>
		/// <param name="pattern">The pattern.</param>
		/// <returns>The text of each named group, by group name.</returns>
		/// <exception cref="FormatException">The input does not match the pattern.</exception>
		public static IDictionary<string, string> Extract(this string input, string pattern)
		{
			if (input == null)
			{
				throw new ArgumentNullException(nameof(input));
			}

			var regex = new Regex($"^{Noncapture(pattern)}$", RegexOptions.Singleline);
			var match = regex.Match(input.Trim());

			if (!match.Success)
			{
				throw new FormatException(input);
			}

			return regex.GetGroupNames()
				.Where(name => !int.TryParse(name, out _))
				.ToDictionary(name => name, name => match.Groups[name].Value.Trim(TrimmedCharacters));
		}
	}
}
