using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


namespace ZenmeDor
{
    /// <summary>Defines a Comma Separated Values (CSV) (RFC4180) enumerator.</summary>
    /// <remarks>See http://tools.ietf.org/html/rfc4180 for more information.</remarks>
    public class CsvEnumerable : IEnumerable<string[]>
    {

        #region Fields
        private const char DefaultDelimiter = ',';
        private readonly char _DelimiterCharacter;
        private readonly TextReader _Reader;
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the CsvEnumerable class.</summary>
        /// <param name="reader">The TextReader implementation with the CSV (RFC4180) data to enumerate over.</param>
        public CsvEnumerable(TextReader reader)
            : this(reader, DefaultDelimiter) {}
        /// <summary>Initializes a new instance of the CsvEnumerable class.</summary>
        /// <param name="reader">The TextReader implementation with the CSV (RFC4180) data to enumerate over.</param>
        /// <param name="delimiterCharacter">
        /// The character that is used to separate entries. Cannot be the quote, field separator or new-line character.
        /// </param>
        public CsvEnumerable(TextReader reader, char delimiterCharacter)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            this._Reader = reader;
            this._DelimiterCharacter = delimiterCharacter;
        }
        #endregion

        #region Public Methods
        /// <summary>Returns an enumerator that is used to enumerate over the CSV data.</summary>
        /// <returns>An enumerator that is used to enumerate over the CSV data.</returns>
        public IEnumerator<string[]> GetEnumerator()
        {
            // Every enumerator shares the same reader and consumes it. A second enumeration
            // continues where the first one stopped instead of starting over.
            return new CsvEnumerator(this._Reader, this._DelimiterCharacter);
        }
        #endregion

        #region Explicit Interface
        /// <summary>Returns an enumerator that is used to enumerate over the CSV data.</summary>
        /// <returns>An enumerator that is used to enumerate over the CSV data.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        private class CsvEnumerator : IEnumerator<string[]>
        {
            
            #region Fields
            private const string DoubleQuote = "\"\"";
            private const int NoCharactersAvailable = -1;
            private const string SingleQuote = "\"";
            private static readonly int NewLine = Convert.ToInt32('\n');
            private static readonly int Quote = Convert.ToInt32('"');
            private static readonly int Return = Convert.ToInt32('\r');
            private static readonly int[] InvalidDelimitCharacters = new[] { NewLine, Quote, Return };
            private readonly IList<string> _Current;
            private readonly int _DelimitCharacter;
            private readonly TextReader _Reader;
            #endregion

            #region Constructors
            public CsvEnumerator(TextReader reader, char delimiterCharacter)
            {
                if (reader == null)
                {
                    throw new ArgumentNullException("reader");
                }
                this._DelimitCharacter = Convert.ToInt32(delimiterCharacter);
                // Quote, CR and LF are rejected because the parser treats them as structure. Using
                // one of them as the delimiter would make fields ambiguous.
                if (InvalidDelimitCharacters.Any(character => character == this._DelimitCharacter))
                {
                    throw new ArgumentException("The delimiter character is invalid.");
                }
                this._Reader = reader;
                this._Current = new List<string>();
            }
            #endregion

            #region Public Properties
            /// <summary>
            /// Returns a copy, because the backing list is cleared and refilled on every MoveNext.
            /// A held array keeps its values.
            /// </summary>
            public string[] Current
            {
                get 
                {
                    var values = new string[this._Current.Count];
                    this._Current.CopyTo(values, 0);
                    return values;
                }
            }
            #endregion

            #region Public Methods
            /// <summary>
            /// Nothing to release, because the reader is owned by the caller and is left open.
            /// </summary>
            public void Dispose() 
            {
                
            }
            object System.Collections.IEnumerator.Current
            {
                get { return this.Current; }
            }
            public bool MoveNext()
            {
                // Peek must return -1 at end of input for the record loop to stop. A reader that
                // cannot peek also returns -1, so it yields no records.
                var nextCharacter = this._Reader.Peek();
                var result = false;

                this._Current.Clear();

                if (nextCharacter != NoCharactersAvailable)
                {
                    result = true;

                    // Reads fields until a line break or end of input. A record ending in a
                    // delimiter, such as a, yields an empty trailing field.
                    while (nextCharacter != NewLine && nextCharacter != Return && nextCharacter != NoCharactersAvailable)
                    {
                        if (nextCharacter != Quote)
                        {
                            this._Current.Add(this.ReadUnquoted(this._Reader));
                        }
                        else
                        {
                            this._Current.Add(this.ReadQuoted(this._Reader));
                        }

                        nextCharacter = this._Reader.Peek();

                        if (nextCharacter == this._DelimitCharacter)
                        {
                            this._Reader.Read();
                            nextCharacter = this._Reader.Peek();

                            if (nextCharacter == NewLine || nextCharacter == Return || nextCharacter == NoCharactersAvailable)
                            {
                                this._Current.Add(string.Empty);
                            }
                        }
                    }

                    // Eats every CR and LF after a record, so CRLF, LF and blank lines all count
                    // as one break. Blank lines never produce empty records. The NUL character is
                    // skipped here as well.
                    while (nextCharacter == NewLine || nextCharacter == Return || nextCharacter == 0)
                    {
                        this._Reader.Read();

                        nextCharacter = this._Reader.Peek();
                    }
                }
                
                return result;
            }
            /// <summary>
            /// Does nothing, since the reader cannot be rewound here. Enumeration after Reset keeps
            /// going forward.
            /// </summary>
            public void Reset() 
            {
                
            }
            #endregion

            #region Private Methods
            private string ReadUnquoted(TextReader reader)
            {
                var value = new StringBuilder();
                bool hasMore;

                do
                {
                    var nextCharacter = reader.Peek();

                    // The delimiter and line breaks are left in the reader, so the outer loop
                    // sees them and ends the field or the record.
                    hasMore = nextCharacter != this._DelimitCharacter && nextCharacter != Return && nextCharacter != NewLine && nextCharacter != NoCharactersAvailable;

                    if (hasMore)
                    {
                        reader.Read();
                        value.Append(Convert.ToChar(nextCharacter));
                    }
                }
                while (hasMore);

                return value.ToString();
            }
            private string ReadQuoted(System.IO.TextReader reader)
            {
                var embeddedQuoteDetected = false;
                var value = new StringBuilder();
                bool hasMore;

                do
                {
                    var nextCharacter = reader.Peek();
                    var isQuote = nextCharacter == Quote;

                    if (isQuote)
                    {
                        // Detect embedded quotes, which are indicative of an embedded double quote value.
                        embeddedQuoteDetected = !embeddedQuoteDetected;
                    }

                    // End of input always stops the loop, even inside an open quote, so an
                    // unterminated field ends at end of input rather than looping forever.
                    hasMore = nextCharacter != NoCharactersAvailable && (nextCharacter != this._DelimitCharacter && nextCharacter != Return && nextCharacter != NewLine || embeddedQuoteDetected);

                    if (hasMore)
                    {
                        reader.Read();
                        value.Append(Convert.ToChar(nextCharacter));
                    }
                }
                while (hasMore);

                var valueAsString = value.ToString();

                // Strips the opening and closing quote, then turns each doubled quote into one.
                // Example: the raw text "a""b" becomes a"b. This assumes the closing quote sits
                // right before the delimiter. Any text between the closing quote and the delimiter
                // is kept in the value and shifts the cut.
                return valueAsString.Substring(1, valueAsString.Length - 2).Replace(DoubleQuote, SingleQuote);
            }
            #endregion
        }
    }
}
