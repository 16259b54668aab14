// Part of the Active Directory stand-in (see StandInDirectory.cs): one object of a stand-in directory.
namespace System.DirectoryServices
{
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.IdentityBroker.Filters;

    /// <summary>
    /// An object of a <see cref="StandInDirectory"/>: its distinguished name and its attributes (names ignore case).
    /// </summary>
    internal sealed class StandInEntry : IFilterItem
    {
        private const string ObjectCategory = "objectCategory";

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

        /// <summary>
        /// The values a search filter tests: an objectCategory's DN also matches as its class's name, as in
        /// (objectCategory=person).
        /// </summary>
        public IEnumerable<string> GetValues(string attribute)
        {
            var values = Values(attribute);
            return string.Equals(attribute, ObjectCategory, StringComparison.OrdinalIgnoreCase)
                ? values.Concat(values.Where(value => value.StartsWith("CN=", StringComparison.OrdinalIgnoreCase) && value.Contains(","))
                    .Select(value => value.Substring(3, value.IndexOf(',') - 3)))
                : values;
        }

        /// <summary>
        /// The directory keeps no schema: any attribute's values compare as numbers where both sides are integers.
        /// </summary>
        public bool IsNumeric(string attribute)
        {
            return true;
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
