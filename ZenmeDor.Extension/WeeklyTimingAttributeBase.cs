namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Weekly Timing Attribute Base class.
	/// </summary>
	public class WeeklyTimingAttributeBase : TimingAttributeBase
	{
		/// <summary>
		/// The Weekly Timing name.
		/// </summary>
		public const string WeeklyTimingName = "Weekly";

		/// <summary>
		/// The number of weeks element name.
		/// </summary>
		protected const string NumberOfWeeksAttributeName = "numberOfWeeks";

		/// <summary>
		/// The day of week element name.
		/// </summary>
		protected const string DayOfWeekAttributeName = "dayOfWeek";
	}
}
