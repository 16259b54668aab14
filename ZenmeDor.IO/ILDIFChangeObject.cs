namespace ZenmeDor.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// A change record as read from LDIF: its name, change type and attribute lines.
    /// </summary>
    public interface ILDIFChangeObject
    {
        /// <summary>
        /// Gets or sets the distinguished name.
        /// </summary>
        IDistinguishedName DN { get; set; }

        /// <summary>
        /// Gets or sets the change type.
        /// </summary>
        string ChangeType { get; set; }

        /// <summary>
        /// Gets or sets the attribute lines, as name and value.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> LDIFPairs { get; set; }
    }
}
