// Stand-in for System.DirectoryServices.PropertyValueCollection (Active Directory stand-in, see
// StandInDirectory.cs): the values of one attribute.
namespace System.DirectoryServices
{
    using System.Collections.Generic;

    /// <summary>
    /// The values of one attribute of a <see cref="DirectoryEntry"/>.
    /// </summary>
    public class PropertyValueCollection
    {
        private readonly List<string> _Values;

        internal PropertyValueCollection(List<string> values)
        {
            _Values = values;
        }

        /// <summary>
        /// Gets a value by its index.
        /// </summary>
        /// <param name="index">The value's index.</param>
        public object this[int index]
        {
            get
            {
                return _Values[index];
            }
        }
    }
}
