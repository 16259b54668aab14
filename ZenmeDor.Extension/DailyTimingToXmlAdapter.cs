using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the daily timing to xml Adapter
	/// </summary>
	public class DailyTimingToXmlAdapter : DailyTimingAttributeBase, ITimingToXmlAdapter<DailyTiming>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="DailyTiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(DailyTiming sourceValue)
		{
			// A StartFrom left at its default value means no start date was set, so the startFrom
			// attribute is omitted rather than written as the minimum date.
			if (sourceValue.StartFrom == default(System.DateTime))
			{
				// The time of day is written with TimeSpan.ToString, so it round-trips as a value
				// like "02:30:00".
				return new XElement(this.TimingRootElementName,
				                    new XAttribute(this.IdAttributeName, sourceValue.Key),
				                    new XAttribute(this.TimingNameAttributeName, DailyTimingName),
				                    new XAttribute(this.TimeOfDayAttributeName, sourceValue.TimeOfDay.ToString()),
				                    new XAttribute(this.LocalTimeAttributeName, sourceValue.UseLocalTime),
				                    new XAttribute(NumberOfDaysAttributeName, sourceValue.NumberOfDays));
			}
			else
			{
				// StartFrom uses the "s" sortable pattern, for example 2010-03-05T14:30:00, with
				// no time zone marker; useLocal records how it should be read.
				return new XElement(this.TimingRootElementName,
				                    new XAttribute(this.IdAttributeName, sourceValue.Key),
				                    new XAttribute(this.TimingNameAttributeName, DailyTimingName),
				                    new XAttribute(this.TimeOfDayAttributeName, sourceValue.TimeOfDay.ToString()),
				                    new XAttribute(this.LocalTimeAttributeName, sourceValue.UseLocalTime),
				                    new XAttribute(this.StartFromAttributeName, sourceValue.StartFrom.ToString(XMLDateTimeFormat)),
				                    new XAttribute(NumberOfDaysAttributeName, sourceValue.NumberOfDays));
			}
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// The "as" cast gives null for any other timing type, which then fails when the typed
			// overload reads its properties.
			return this.Transform(sourceValue as DailyTiming);
		}
	}
}
