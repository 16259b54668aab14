/*
 * Escapes a DN attribute value for writing by putting a backslash before each backslash, double
 * quote, comma, equals sign, plus, angle bracket, hash or semicolon, and copying every other
 * character unchanged.
 */
using System.Collections.Generic;
using System.Text;

using ZenmeDor;

namespace ZenmeDor.IO
{
    public class DNComponentAttributeValueAdapter : IValueAdapter<string, string>
    {
        #region

        private static readonly HashSet<char> EscapableChars
            = new HashSet<char> { '\\', '"', ',', '=', '+', '<', '>', '#', ';' };

        private const string EscapedCharacterTemplate = @"\{0}";

        #endregion

        public string Transform(string sourceValue)
        {
            string result = sourceValue;

            // A null value is returned as null, and an empty value yields an empty string.
            if (sourceValue != null)
            {
                var adaptedValue = new StringBuilder();
                foreach (var character in sourceValue)
                {
                    if (EscapableChars.Contains(character))
                    {
                        // For example "a,b" becomes "a\,b", and "x\y" becomes "x\\y".
                        adaptedValue.AppendFormat(EscapedCharacterTemplate, character);
                    }
                    else
                    {
                        adaptedValue.Append(character);
                    }
                }
                result = adaptedValue.ToString();
            }

            return result;
        }
    }
}
