using System;
using System.IO;

namespace ZenmeDor.IO
{
    /// <summary>
    /// Contains properties and methods that facilitate the consumption of LDIF version-spec components.
    /// </summary>
    public class LDIFVersionSpec : ILDIFVersionSpec
    {
        /// <summary>
        /// The version number used in this class. (LDIF version 1.)
        /// </summary>
        private const String LDIFVersionNumber = "1";
        
        #region ILDIFVersionSpec Members

        /// <summary>
        /// The version number used in this instance.
        /// </summary>
        public String VersionNumber
        {
            get
            {
                return LDIFVersionNumber;
            }
        }

        /// <summary>
        /// Writes the current LDIF component to the specified <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">A <see cref="TextWriter"/> instance that will receive the <see cref="String"/>
        /// representation of the current LDIF component.</param>
        public void WriteComponent(TextWriter writer)
        {
            // Checked up front so a null writer fails before any partial output is written.
            if (writer == null)
                throw new ArgumentNullException("writer");

            // Only the version line itself is written, with no line terminator, so the caller must
            // end the line.
            writer.Write("version:");
            writer.Write(" ");
            writer.Write(LDIFVersionNumber);
        }

        #endregion
    }
}
