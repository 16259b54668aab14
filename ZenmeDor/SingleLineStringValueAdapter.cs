/*
 * Reduces a string to the text before its first line break and caps that text at a maximum length,
 * marking a cut with a trailing ellipsis.
 */
using System;

namespace ZenmeDor
{
    /// <summary>
    /// Ensures that string values are only single line, optionally shortening it to a maximum length.
    /// </summary>
    public class SingleLineStringValueAdapter : IValueAdapter<string, string>
    {
        private static readonly char[] _SplitCharacters = {'\n', '\r'};

        private const string _ShortenMessageTemplate = "{0}...";
        private const string _ValueMustBeGreaterThanZeroMessage = "Value must be greater than 0.";

        private readonly int _MaxLength;

        public SingleLineStringValueAdapter(int maxLength)
        {
            // A cap of zero or less is refused, so every cut keeps at least one character.
            if (maxLength <= 0)
            {
                throw new ArgumentOutOfRangeException("maxLength", _ValueMustBeGreaterThanZeroMessage);
            }

            _MaxLength = maxLength;
        }

        public string Transform(string sourceValue)
        {
            var stringValue = sourceValue;

            // Null and empty strings come back unchanged.
            if (!string.IsNullOrEmpty(stringValue))
            {
                var words = stringValue.Split(_SplitCharacters);

                if (words.Length > 0)
                {
                    stringValue = words[0];

                    // With a cap of 5, "abcdefgh\nnext" becomes "abcde...", so the result can run
                    // three characters past the cap.
                    if (stringValue.Length > _MaxLength)
                    {
                        stringValue = string.Format(_ShortenMessageTemplate, stringValue.Substring(0, _MaxLength));
                    }
                }
                else
                {
                    stringValue = string.Empty;
                }
            }

            return stringValue;
        }
    }
}
