/*
 * String helpers for separators that a preceding backslash escapes; matching ignores case under
 * the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    public static class ChangeLogFormatExtensions
    {
        private const char Escaped = '\\';

        /// <summary>
        /// Counts every occurrence of the separator and, separately, those directly preceded by a
        /// backslash. For a\,b with a comma both counts are 1, so the result is false.
        /// </summary>
        public static bool ContainsNotEscaped(this string toCheck, string separator)
        {
            int found = 0;
            var foundEscaped = 0;
            var currentPos = 0;

            while (currentPos < toCheck.Length - separator.Length + 1)
            {
                currentPos = toCheck.IndexOf(separator, currentPos, StringComparison.InvariantCultureIgnoreCase);
                if (currentPos < 0)
                    break;

                if (currentPos > 0 && toCheck[currentPos - 1] == Escaped)
                    foundEscaped++;

                found++;
                // Advancing by one rather than by the separator length also counts overlapping
                // matches.
                currentPos++;
            }


            return found > foundEscaped;
        }
        
        /// <summary>
        /// Splits only at delimiters not preceded by a backslash, then turns each escaped delimiter
        /// back into the plain one. So a\,b,c on a comma gives a,b and c, and an empty string gives
        /// an empty array.
        /// </summary>
        public static string[] SplitOnNotEscaped(this string toSplit, string delimiter)
        {
            var escapedDelimiter = $"{Escaped}{delimiter}";
            var splits = new List<int>();

            var currentPos = 0;

            for (; currentPos < (toSplit.Length - delimiter.Length); currentPos++)
            {
            currentPos = toSplit.IndexOf(delimiter, currentPos, StringComparison.InvariantCultureIgnoreCase);
                
                if (currentPos < 0)
                    break;

                if (currentPos > 0 && toSplit[currentPos-1] != Escaped)
                    splits.Add(currentPos);
            }

            // The string end is added as the final cut, so a trailing delimiter yields a last
            // empty segment: a,b, gives a, b and an empty string.
            if (toSplit.Length != 0 && (splits.Any() == false || splits.Last() != (toSplit.Length)))
                splits.Add(toSplit.Length);

            var start = 0;
            var retValues = new List<string>();

            foreach (var split in splits)
            {
                var toAdd = toSplit.Substring(start, split - start).Replace(escapedDelimiter, delimiter);
                retValues.Add(toAdd);
                // The next segment starts after the whole delimiter.
                start = split + delimiter.Length;
            }

            return retValues.ToArray();
        }
    }

}
