// Stand-in for System.DirectoryServices.Protocols.DirectoryAttribute: the values of one attribute of an entry.
namespace System.DirectoryServices.Protocols
{
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// An attribute of a <see cref="SearchResultEntry"/>; its values are the server's values as text.
    /// </summary>
    public class DirectoryAttribute : ReadOnlyCollection<object>
    {
        internal DirectoryAttribute(string name, string[] values)
            : base(values.Cast<object>().ToList())
        {
            Name = name;
        }

        /// <summary>
        /// Gets the attribute's name as the server returned it.
        /// </summary>
        public string Name { get; private set; }
    }
}
