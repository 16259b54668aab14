using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Maps each timing type to the adapter that converts timings of that type to XML,
	/// so that decorated timings can be written out by looking up the adapter of the
	/// embedded timing.
	/// </summary>
	public class TimingAdapterDictionary : Dictionary<Type, ITimingToXmlAdapter<ITiming>>, IValueAdapter<XElement, ITiming>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TimingAdapterDictionary"/> class.
		/// </summary>
		public TimingAdapterDictionary()
		{
			// Each key must be the exact runtime type, because lookup uses GetType and does not
			// match subclasses; adding a type twice throws ArgumentException.
			this.Add(typeof (WeeklyTiming), new WeeklyTimingToXmlAdapter());
			this.Add(typeof (DailyTiming), new DailyTimingToXmlAdapter());
			this.Add(typeof (NeverTiming), new NeverTimingToXmlAdapter());
			this.Add(typeof (DailyExclusionTimingDecorator), new DailyExclusionTimingDecoratorToXmlAdapter());
			this.Add(typeof (DayExclusionTimingDecorator), new DayExclusionTimingDecoratorToXmlAdapter());
			this.Add(typeof (DayInclusionTimingDecorator), new DayInclusionTimingDecoratorToXmlAdapter());
			this.Add(typeof (RecurringTimespanTiming), new RecurringTimeSpanToXmlAdapter());
			this.Add(typeof (OnceOffTiming), new OnceOffTimingToXmlAdapter());
			this.Add(typeof (ExpiryTimingDecorator), new ExpiryTimingDecoratorToXmlAdapter());
			this.Add(typeof (DatesExclusionTimingDecorator), new DatesExclusionTimingDecoratorToXmlAdapter());
		}

		/// <summary>
		/// Performs the transform operation from this value to a new value
		/// </summary>
		/// <param name="sourceValue">
		/// The source item of a transform operation
		/// </param>
		/// <returns>
		/// New value adapted from source value
		/// </returns>
		public XElement Transform(ITiming sourceValue)
		{
			// look up the adapter registered for the concrete type of the timing
			return this[sourceValue.GetType()].Transform(sourceValue);
		}
	}
}
