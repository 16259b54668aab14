using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the day inclusion timing decorator to xml adapter.
	/// </summary>
	public class DayInclusionTimingDecoratorToXmlAdapter : DayInclusionAttributeBase, ITimingToXmlAdapter<DayInclusionTimingDecorator>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(DayInclusionTimingDecorator sourceValue)
		{
			var factories = new TimingAdapterDictionary();
			var embeddedTiming = sourceValue.Timing;
			// The nested timing is converted through the adapter registered for its concrete type.
			var embeddedTimingElement = factories[embeddedTiming.GetType()].Transform(embeddedTiming);

			// Days to run on are joined with commas, for example "Monday,Wednesday", and written
			// to the daysToInclude attribute.
			var exclusionElements = string.Join(InclusionDaysDelimiter.ToString(), sourceValue.DaysToRunOn.Select(day => day.ToString()).ToArray());

			return new XElement(TimingRootElementName,
			                    new XAttribute(IdAttributeName, sourceValue.Key),
			                    new XAttribute(TimingNameAttributeName, DayInclusionTimingName),
			                    new XAttribute(InclusionDaysAttributeName, exclusionElements),
			                    new XAttribute(LocalTimeAttributeName, sourceValue.UseLocalTime),
			                    embeddedTimingElement);
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// Any argument that is not a DayInclusionTimingDecorator becomes null here.
			return this.Transform(sourceValue as DayInclusionTimingDecorator);
		}
	}
}
