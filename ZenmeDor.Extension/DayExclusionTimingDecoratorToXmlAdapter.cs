using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the day exclusion timing decorator to xml adapter.
	/// </summary>
	public class DayExclusionTimingDecoratorToXmlAdapter : DayExclusionAttributeBase, ITimingToXmlAdapter<DayExclusionTimingDecorator>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(DayExclusionTimingDecorator sourceValue)
		{
			var factories = new TimingAdapterDictionary();
			var embeddedTiming = sourceValue.Timing;
			// The nested timing is converted through the adapter registered for its concrete type.
			var embeddedTimingElement = factories[embeddedTiming.GetType()].Transform(embeddedTiming);

			// Excluded days are joined with commas, for example "Saturday,Sunday"; no days gives
			// an empty attribute value.
			var exclusionElements = string.Join(ExclusionDaysDelimiter.ToString(), sourceValue.ExclusionDays.Select(exclusion => exclusion.ToString()).ToArray());

			return new XElement(TimingRootElementName,
			                    new XAttribute(IdAttributeName, sourceValue.Key),
			                    new XAttribute(TimingNameAttributeName, DayExclusionTimingName),
			                    new XAttribute(ExclusionDaysAttributeName, exclusionElements),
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
			// Any argument that is not a DayExclusionTimingDecorator becomes null here.
			return this.Transform(sourceValue as DayExclusionTimingDecorator);
		}
	}
}
