namespace ZenmeDor.IO
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Writes LDIF components as an LDIF file.
    /// </summary>
    public interface ILDIFComponentFileGenerator<in T> where T : ILDIFComponent
    {
        /// <summary>
        /// Writes the version line and then each component.
        /// </summary>
        void GenerateFile(TextWriter writer, IEnumerable<T> entries);
    }
}
