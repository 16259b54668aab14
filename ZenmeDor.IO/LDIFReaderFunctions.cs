/*
 * Parses LDIF text. The two block readers read a block with ReadLinesToSymbol(string.Empty), join
 * folded lines, drop blank lines (and, for change records, "-" lines), take the dn from the first
 * line and hand the remaining lines to a caller-supplied function that turns them into pairs.
 * GetLdifPairs is one such pair builder: it splits each line, decodes base64 values when the
 * override allows, and moves objectClass values to the end.
 */
namespace ZenmeDor.IO
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	public static class LDIFReaderFunctions
	{
		private const string WhitespaceCharacter = " ";

		public static IEnumerable<KeyValuePair<string, string>> GetLdifPairs(IEnumerable<string> currentBlock, Func<string, string, bool> binaryOverride)
		{
			// Parsing is deferred: each line is split only as the loop reaches it, and the method
			// body runs only when the caller enumerates the result.
			var currentLines = currentBlock.Select(item => new { item, pair = GetLDIFLineFromString(item) })
				.Select(a => a.pair);

			var objectClasses = new List<string>();
			foreach (LDIFLine spec in currentLines)
			{
				var key = spec.AttributeDescription;
				var value = spec.AttributeValue;

				// objectClass lines are held back rather than yielded where they appear.
				if (key.Equals(LDIFConstants.ObjectClass))
				{
					objectClasses.Add(value);
				}
				else if (spec.Base64Encoded && binaryOverride(objectClasses.LastOrDefault(), key))
				{
					yield return new KeyValuePair<string, string>(key, LDIFBase64ValueToStringAdapter.Transform(value));
				}
				else
				{
					yield return new KeyValuePair<string, string>(key, value);
				}
			}

			// Ensure that objectClass is returned last if it was included
			foreach (var objectClass in objectClasses)
			{
				// The objectClass values keep their original order among themselves, e.g. top then
				// person.
				yield return new KeyValuePair<string, string>(LDIFConstants.ObjectClass, objectClass);
			}
		}

		public static LDIFFullObject GetLDIFFullObjectFromBlock(StreamReader streamReader, Func<IEnumerable<string>, string, IEnumerable<KeyValuePair<string, string>>> populateLdifPairs)
		{
			// Unfolding runs before blank lines are filtered out; the first remaining line must be
			// the dn line, and an empty block makes currentBlock[0] throw
			// IndexOutOfRangeException.
			var currentBlock = Unfold(streamReader.ReadLinesToSymbol(string.Empty))
				.Where(line => !string.IsNullOrEmpty(line)).ToArray();

			var dnLine = GetLDIFLineFromString(currentBlock[0]);
			// A base64 dn is decoded as UTF-8 first; the cast to DistinguishedName and back to
			// string makes the dn text the one that type's conversions produce.
			var distinguishedName = (string)(DistinguishedName)(dnLine.Base64Encoded ? LDIFBase64ValueToStringAdapter.Transform(dnLine.AttributeValue) : dnLine.AttributeValue);
			// The function receives every line after the dn plus the dn string, and its result is
			// stored as is, so a lazy sequence is parsed only when LDIFPairs is enumerated.
			var ldifPairs = populateLdifPairs(currentBlock.Skip(1), distinguishedName);

			return new LDIFFullObject((DistinguishedName)distinguishedName, ldifPairs);
		}

		public static LDIFChangeObject GetLDIFChangeObject(StreamReader streamReader, Func<IEnumerable<string>, string, IEnumerable<KeyValuePair<string, string>>> populateLdifPairs)
		{
			var currentBlock = Unfold(streamReader.ReadLinesToSymbol(string.Empty))
				.Where(line => !string.IsNullOrEmpty(line) && !line.Equals(LDIFConstants.HyphenLiteral)).ToArray();

			var dnLine = GetLDIFLineFromString(currentBlock[0]);
			var distinguishedName = (string)(DistinguishedName)(dnLine.Base64Encoded ? LDIFBase64ValueToStringAdapter.Transform(dnLine.AttributeValue) : dnLine.AttributeValue);
			// The second line is taken as the changetype line by position and only its value is
			// kept, e.g. "changetype: modify" gives "modify"; a block with fewer than two lines
			// throws here.
			var changeTypeLine = GetLDIFLineFromString(currentBlock[1]);
			var ldifPairs = populateLdifPairs(currentBlock.Skip(2), distinguishedName);

			return new LDIFChangeObject(distinguishedName, changeTypeLine.AttributeValue, ldifPairs);
		}

		/// <summary>
		/// Joins each folded line, one that begins with a space, to the line before it.
		/// </summary>
		private static IEnumerable<string> Unfold(IEnumerable<string> lines)
		{
			var unfolded = new List<string>();
			foreach (var line in lines)
			{
				// A line starting with a space continues the previous one and only that space is
				// removed, e.g. "description: lo" then " ng" become "description: long"; a first
				// line starting with a space has nothing to join and is kept as is.
				if (line != null && line.StartsWith(WhitespaceCharacter) && unfolded.Count > 0)
				{
					unfolded[unfolded.Count - 1] += line.Substring(WhitespaceCharacter.Length);
				}
				else
				{
					unfolded.Add(line);
				}
			}

			return unfolded;
		}

		private static LDIFLine GetLDIFLineFromString(string ldifString)
		{
			if (!string.IsNullOrEmpty(ldifString))
			{
				// The ":: " test comes first because ": " is part of it, e.g. "dn:: abc" gives
				// ("dn", "abc", true) and "cn: x" gives ("cn", "x", false).
				var base64Encoded = ldifString.Contains(LDIFConstants.Base64Separator);
				var seperator = base64Encoded ? LDIFConstants.Base64Separator : LDIFConstants.StandardSeparator;
				// At most two parts, so later separators stay in the value; RemoveEmptyEntries
				// turns a line with nothing after the separator into one part, giving an empty
				// value.
				var parts = ldifString.Split(new string[] { seperator }, 2, StringSplitOptions.RemoveEmptyEntries);
				return new LDIFLine(parts[0], parts.Length > 1 ? parts[1] : string.Empty, base64Encoded);
			}
			else
			{
				throw new ArgumentException(LDIFResources.CannotRetrievePairsFromEmptyStringMessage);
			}
		}
	}
}
