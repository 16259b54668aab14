using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the dates exclusion timing to xml adapter.
	/// </summary>
	public class DatesExclusionTimingDecoratorToXmlAdapter : DatesExclusionAttributeBase, ITimingToXmlAdapter<DatesExclusionTimingDecorator>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(DatesExclusionTimingDecorator sourceValue)
		{
			var factories = new TimingAdapterDictionary();
			var embeddedTiming = sourceValue.Timing;
			// The wrapped timing is converted through its own registered adapter, and a type with
			// no adapter throws.
			var embeddedTimingElement = factories[embeddedTiming.GetType()].Transform(embeddedTiming);

			// Start and end dates are handed to XAttribute directly, so LINQ to XML applies its
			// own XML date formatting rather than the "s" pattern.
			var exclusionElement = from period in sourceValue.DatesExclusionPeriods
			                       select new XElement(ExclusionPeriodElementName,
			                                           new XAttribute(ExclusionStartAttributeName, period.StartDate),
			                                           new XAttribute(ExclusionFinishAttributeName, period.EndDate));

			// An empty DatesExclusionPeriods still yields an empty ExclusionPeriods element.
			return new XElement(TimingRootElementName,
			                    new XAttribute(IdAttributeName, sourceValue.Key),
			                    new XAttribute(TimingNameAttributeName, DatesExclusionTimingName),
			                    new XAttribute(LocalTimeAttributeName, sourceValue.UseLocalTime),
			                    new XElement(ExclusionPeriodsElementName, exclusionElement),
			                    embeddedTimingElement);
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// Any argument that is not a DatesExclusionTimingDecorator becomes null here.
			return this.Transform(sourceValue as DatesExclusionTimingDecorator);
		}
	}
}
