using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Contains base attributes needed by <see cref="ITiming"/> specifications.
	/// </summary>
	public class TimingAttributeBase
	{
		/// <summary>
		/// The date time format used within the timing factory.
		/// </summary>
		protected const string XMLDateTimeFormat = "s";

		/// <summary>
		/// The decorated timing element.
		/// </summary>
		protected const string DecoratedTimingElementName = "Timing";

		/// <summary>
		/// The element name to use for the Id Xml attribute.
		/// </summary>
		protected readonly XName IdAttributeName = (XName) "id";

		/// <summary>
		/// The element name to use for the local time Xml attribute.
		/// </summary>
		protected readonly XName LocalTimeAttributeName = (XName) "useLocal";

		/// <summary>
		/// The element name to use for the StartFrom Xml attribute.
		/// </summary>
		protected readonly XName StartFromAttributeName = (XName) "startFrom";

		/// <summary>
		/// The element name to use for the TimeOfDay Xml attribute.
		/// </summary>
		protected readonly XName TimeOfDayAttributeName = (XName) "timeOfDay";

		/// <summary>
		/// The element name to use for the timing name Xml attribute.
		/// </summary>
		protected readonly XName TimingNameAttributeName = (XName) "name";

		/// <summary>
		/// The element name of the root element for a timing in XML.
		/// </summary>
		protected readonly XName TimingRootElementName = (XName) "Timing";

		/// <summary>
		/// The element name to use for the value Xml attribute.
		/// </summary>
		protected readonly XName ValueAttributeName = (XName) "value";
	}
}
