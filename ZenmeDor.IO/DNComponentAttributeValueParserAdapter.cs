/*
 * Undoes DN attribute value escaping. A backslash followed by two hex digits becomes the character
 * with that code, and a backslash before any other character yields that character alone. Text
 * outside escapes is copied unchanged, and a null value is returned as null.
 */
using System;
using System.Text;

using ZenmeDor;

namespace ZenmeDor.IO
{
    public class DNComponentAttributeValueParserAdapter : IValueAdapter<string, string>
    {
        #region Private Declarations

        private const string HexCharacters = "0123456789ABCDEFabcdef";

        #endregion

        public string Transform(string sourceValue)
        {
            string result = sourceValue;

            if (sourceValue != null)
            {
                int length = sourceValue.Length;
                var adaptedValue = new StringBuilder(length);
                for (int index = 0; index < length; index++)
                {
                    char character = sourceValue[index];

                    if (character == '\\')
                    {
                        // The index moves past the backslash to read the escaped character, and
                        // the loop's own increment then steps beyond it.
                        index++;
                        char characterEscaped = sourceValue[index];

                        // A hex digit after the backslash means a two-digit code follows, so "\41"
                        // is read as a pair and not as the single character '4'.
                        if (HexCharacters.IndexOf(characterEscaped) != -1)
                        {
                            index++;
                            char secondHexCharacter = sourceValue[index];
                            // Both digits must be hex, so "\4G" throws an error that names "4G".
                            if (HexCharacters.IndexOf(secondHexCharacter) == -1)
                            {
                                throw new ArgumentException(
                                    string.Format("Value {0}{1} is not a valid hexadecimal number.",
                                                  characterEscaped,
                                                  secondHexCharacter),
                                                  "sourceValue");
                            }

                            // The pair is parsed as a hex number and cast to a char. For example
                            // "\5c" gives 0x5C, a backslash, and "\2C" gives 0x2C, a comma.
                            var adaptedCharacter = Convert.ToChar(
                                int.Parse(string.Format("{0}{1}", characterEscaped, secondHexCharacter),
                                System.Globalization.NumberStyles.HexNumber));

                            adaptedValue.Append(adaptedCharacter);
                        }
                        else
                        {
                            // A non-hex escape such as "\," drops the backslash and keeps the
                            // comma.
                            adaptedValue.Append(characterEscaped);
                        }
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
