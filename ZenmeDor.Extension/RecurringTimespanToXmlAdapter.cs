using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the recurring timespan timing to xml Adapter
	/// </summary>
	public class RecurringTimeSpanToXmlAdapter : RecurringTimespanAttributeBase, ITimingToXmlAdapter<RecurringTimespanTiming>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// Any argument that is not a RecurringTimespanTiming becomes null here.
			return this.Transform(sourceValue as RecurringTimespanTiming);
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="RecurringTimespanTiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="RecurringTimespanTiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="RecurringTimespanTiming"/>.</returns>
		public XElement Transform(RecurringTimespanTiming sourceValue)
		{
			// Both branches write the RecurringTimespanStandardTime name; the branches differ only
			// in whether startFrom is written.
			if (sourceValue.StartFrom == default(System.DateTime))
			{
				// The increment is written as TimeSpan text, for example "00:15:00" for fifteen
				// minutes, in a child Timespan element.
				return new XElement(TimingRootElementName,
				                    new XAttribute(this.IdAttributeName, sourceValue.Key),
				                    new XAttribute(this.TimingNameAttributeName, RecurringTimespanStandardTimeTimingFactoryName),
				                    new XAttribute(LocalTimeAttributeName, sourceValue.UseLocalTime),
				                    new XElement(TimeSpanElementName, new XAttribute(ValueAttributeName, sourceValue.Increment.ToString())));
			}
			else
			{
				return new XElement(TimingRootElementName,
				                    new XAttribute(IdAttributeName, sourceValue.Key),
				                    new XAttribute(TimingNameAttributeName, RecurringTimespanStandardTimeTimingFactoryName),
				                    new XAttribute(LocalTimeAttributeName, sourceValue.UseLocalTime),
				                    new XAttribute(StartFromAttributeName, sourceValue.StartFrom.ToString(XMLDateTimeFormat)),
				                    new XElement(TimeSpanElementName, new XAttribute(ValueAttributeName, sourceValue.Increment.ToString())));
			}
		}
	}
}
