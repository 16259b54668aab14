// Part of the Active Directory stand-in (see StandInDirectory.cs): one object of a stand-in directory.
namespace System.DirectoryServices
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// An object of a <see cref="StandInDirectory"/>: its distinguished name and its attributes (names ignore case).
    /// </summary>
    internal sealed class StandInEntry
    {
        public StandInEntry(string dn)
        {
            Dn = dn;
            Attributes = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        }

        public string Dn { get; set; }

        public Dictionary<string, List<string>> Attributes { get; private set; }

        public bool IsDeleted
        {
            get
            {
                return Values("isDeleted").Any(value => string.Equals(value, "TRUE", StringComparison.OrdinalIgnoreCase));
            }
        }

        public IEnumerable<string> Values(string name)
        {
            List<string> values;
            return Attributes.TryGetValue(name, out values) ? values : Enumerable.Empty<string>();
        }

        public void Add(string name, string value)
        {
            List<string> values;
            if (!Attributes.TryGetValue(name, out values))
            {
                Attributes[name] = values = new List<string>();
            }
            values.Add(value);
        }

        public void Set(string name, string value)
        {
            Attributes[name] = new List<string> { value };
        }
    }
}
