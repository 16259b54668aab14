// Stand-in for System.DirectoryServices.PropertyCollection (Active Directory stand-in, see StandInDirectory.cs):
// a bound object's attributes by name.
namespace System.DirectoryServices
{
    using System.Collections.Generic;

    /// <summary>
    /// The attributes of a <see cref="DirectoryEntry"/>.
    /// </summary>
    public class PropertyCollection
    {
        private readonly Dictionary<string, List<string>> _Attributes;

        internal PropertyCollection(Dictionary<string, List<string>> attributes)
        {
            _Attributes = attributes;
        }

        /// <summary>
        /// Gets the values of an attribute; none when the object has no such attribute.
        /// </summary>
        /// <param name="propertyName">The attribute's name (case is ignored).</param>
        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                List<string> values;
                return new PropertyValueCollection(_Attributes.TryGetValue(propertyName, out values) ? values : new List<string>());
            }
        }
    }
}
