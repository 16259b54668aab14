using System;
using System.IO;

namespace ZenmeDor.IO
{
    /// <summary>
    /// Contains properties and methods that facilitate the consumption of LDIF value-spec components.
    /// </summary>
    public class LDIFValueSpec : ILDIFValueSpec
    {
        /// <summary>
        /// The underlying value.
        /// </summary>
        private readonly string _Value;

        /// <summary>
        /// Constructs a value.
        /// </summary>
        /// <param name="value">The underlying value.</param>
        public LDIFValueSpec(String value)
        {
            _Value = value;
        }

        /// <summary>
        /// The underlying value.
        /// </summary>
        public String Value
        {
            get
            {
                return _Value;
            }
        }

        /// <summary>
        /// Writes the current LDIF component to the specified <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">A <see cref="TextWriter"/> instance that will receive the <see cref="String"/>
        /// representation of the current LDIF component.</param>
        public void WriteComponent(TextWriter writer)
        {
            // Every value-spec begins with a colon; a second colon is added below only when the
            // value is written in base64.
            writer.Write(":");

            // Values ending in whitespace go to base64 even when every character is safe, since a
            // plain trailing space or tab would not survive being read back.
            if (LDIFSafeStringFilter.IsSafe(_Value) && !_Value.HasTrailingWhitespace())
            {
                writer.Write(" ");
                writer.Write(_Value);
            }
            else
            {
                writer.Write(":");
                writer.Write(" ");
                // The "::" separator tells a reader that what follows is base64 and not the
                // literal value.
                writer.Write(LDIFStringToBase64ValueAdapter.Transform(_Value));
            }
        }
    }
}
