namespace ZenmeDor.IO
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Writes change records as an LDIF file.
    /// </summary>
    public interface ILDIFChangeRecordFileGenerator
    {
        /// <summary>
        /// Writes the version line and then each record.
        /// </summary>
        void GenerateFile(TextWriter writer, IEnumerable<ILDIFChangeRecord> entries);
    }
}
