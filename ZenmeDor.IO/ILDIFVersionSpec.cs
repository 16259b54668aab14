namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The version line of an LDIF file.
    /// </summary>
    public interface ILDIFVersionSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the LDIF version.
        /// </summary>
        string VersionNumber { get; }
    }
}
