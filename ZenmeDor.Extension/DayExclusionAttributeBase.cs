namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Day Exclusion Timing Base class.
	/// </summary>
	public class DayExclusionAttributeBase : ExclusionDecoratorAttributeBase
	{
		/// <summary>
		/// The name of the day exclusion timing.
		/// </summary>
		public const string DayExclusionTimingName = "DayExclusion";
	
		/// <summary>
		/// The name of the attribute that holds the days to exclude.
		/// </summary>
		protected const string ExclusionDaysAttributeName = "daysToExclude";

		/// <summary>
		/// The delimiter of the days to exclude.
		/// </summary>
		protected const char ExclusionDaysDelimiter = ',';
	}
}
