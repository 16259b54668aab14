using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the weekly timing to xml Adapter
	/// </summary>
	public class WeeklyTimingToXmlAdapter : WeeklyTimingAttributeBase, ITimingToXmlAdapter<WeeklyTiming>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// Any argument that is not a WeeklyTiming becomes null here.
			return this.Transform(sourceValue as WeeklyTiming);
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="WeeklyTiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="WeeklyTiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="WeeklyTiming"/>.</returns>
		public XElement Transform(WeeklyTiming sourceValue)
		{
			// A StartFrom left at its default value means no start date was set, so the startFrom
			// attribute is omitted.
			if (sourceValue.StartFrom == default(System.DateTime))
			{
				// DayOfWeek is passed as an enum, so it is written by name, for example "Tuesday".
				return new XElement(TimingRootElementName,
				                    new XAttribute(IdAttributeName, sourceValue.Key),
				                    new XAttribute(TimingNameAttributeName, WeeklyTimingName),
				                    new XAttribute(TimeOfDayAttributeName, sourceValue.TimeOfDay.ToString()),
				                    new XAttribute(LocalTimeAttributeName, sourceValue.UseLocalTime),
				                    new XAttribute(DayOfWeekAttributeName, sourceValue.DayOfWeek),
				                    new XAttribute(NumberOfWeeksAttributeName, sourceValue.NumberOfWeeks));
			}
			else
			{
				// In this branch startFrom comes last and uses the "s" pattern, for example
				// 2010-03-05T14:30:00.
				return new XElement(TimingRootElementName,
				                    new XAttribute(IdAttributeName, sourceValue.Key),
				                    new XAttribute(TimingNameAttributeName, WeeklyTimingName),
				                    new XAttribute(TimeOfDayAttributeName, sourceValue.TimeOfDay.ToString()),
				                    new XAttribute(LocalTimeAttributeName, sourceValue.UseLocalTime),
				                    new XAttribute(DayOfWeekAttributeName, sourceValue.DayOfWeek),
				                    new XAttribute(NumberOfWeeksAttributeName, sourceValue.NumberOfWeeks),
				                    new XAttribute(StartFromAttributeName, sourceValue.StartFrom.ToString(XMLDateTimeFormat)));
			}
		}
	}
}
