namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Daily Timing Attribute Base class.
	/// </summary>
	public class DailyTimingAttributeBase : TimingAttributeBase
	{
		/// <summary>
		/// The daily timing name.
		/// </summary>
		public const string DailyTimingName = "Daily";

		/// <summary>
		/// The number of days element name.
		/// </summary>
		protected const string NumberOfDaysAttributeName = "numberOfDays";
	}
}
