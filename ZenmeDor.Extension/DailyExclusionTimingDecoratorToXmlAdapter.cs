/*
 * Converts a daily exclusion decorator into a Timing XML element holding its id, name and
 * local-time flag, an ExclusionPeriods list and, last, the XML of the timing it wraps. The wrapped
 * timing is converted through a new TimingAdapterDictionary keyed by its concrete type, so nested
 * decorators are written out recursively. Each exclusion period becomes one ExclusionPeriod
 * element with start and end.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the daily exclusion timing decorator to xml Adapter.
	/// </summary>
	public class DailyExclusionTimingDecoratorToXmlAdapter : DailyExclusionAttributeBase, ITimingToXmlAdapter<DailyExclusionTimingDecorator>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(DailyExclusionTimingDecorator sourceValue)
		{
			var factories = new TimingAdapterDictionary();
			var embeddedTiming = sourceValue.Timing;
			// The lookup uses the exact runtime type of the wrapped timing, so a type not
			// registered in the dictionary makes the indexer throw KeyNotFoundException.
			var embeddedTimingElement = factories[embeddedTiming.GetType()].Transform(embeddedTiming);

			// Periods are written in the order SortedExclusionPeriods gives, and each period's
			// days are turned to text and joined with a comma; a period with no days yields an
			// empty string.
			var exclusionPeriods = from period in sourceValue.SortedExclusionPeriods
			                       let exclusionDaysString = string.Join(DaysExclusionAppliesDelimeter, period.DaysExclusionApplies.Select(exclusion => exclusion.ToString()).ToArray())
			                       select new
			                              	{
			                              		period,
			                              		exclusionDaysString
			                              	};

			// Select is lazy, so these elements are only built when the XElement constructor at
			// the return enumerates them.
			var exclusionElement = exclusionPeriods.Select((x) =>
			                                               	{
			                                               		// An empty joined string means the period lists no
			                                               		// days, so the daysExclusionApplies attribute is
			                                               		// left out instead of being written empty.
			                                               		if (String.IsNullOrEmpty(x.exclusionDaysString))
			                                               		{
			                                               			return new XElement(ExclusionPeriodElementName,
			                                               			                    new XAttribute(ExclusionStartAttributeName, x.period.StartTime.ToString()),
			                                               			                    new XAttribute(ExclusionFinishAttributeName, x.period.FinishTime.ToString()));
			                                               		}
			                                               		else
			                                               		{
			                                               			return new XElement(ExclusionPeriodElementName,
			                                               			                    new XAttribute(DaysExclusionAppliesAttributeName, x.exclusionDaysString),
			                                               			                    new XAttribute(ExclusionStartAttributeName, x.period.StartTime.ToString()),
			                                               			                    new XAttribute(ExclusionFinishAttributeName, x.period.FinishTime.ToString()));
			                                               		}
			                                               	});

			// The wrapped timing's element comes after ExclusionPeriods as the last child.
			return new XElement(TimingRootElementName,
			                    new XAttribute(IdAttributeName, sourceValue.Key),
			                    new XAttribute(TimingNameAttributeName, DailyExclusionTimingName),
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
			// A timing of any other type becomes null here, and the typed overload reads its
			// Timing property first.
			return this.Transform(sourceValue as DailyExclusionTimingDecorator);
		}
	}
}
