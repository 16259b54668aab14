namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Recurring Timespan Attribute Base class.
	/// </summary>
	public class RecurringTimespanAttributeBase : TimingAttributeBase
	{
		/// <summary>
		/// The recurring timespan standard time timing.
		/// </summary>
		public const string RecurringTimespanStandardTimeTimingFactoryName = "RecurringTimespanStandardTime";

		/// <summary>
		/// The time span element name.
		/// </summary>
		protected const string TimeSpanElementName = "Timespan";

		/// <summary>
		/// The recurring timespan timing.
		/// </summary>
		public const string RecurringTimespanTimingFactoryName = "RecurringTimespan";
	}
}
