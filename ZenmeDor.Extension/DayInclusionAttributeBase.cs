namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Day Inclusion Timing Base class.
	/// </summary>
	public class DayInclusionAttributeBase : ExclusionDecoratorAttributeBase
	{
		/// <summary>
		/// The name of the day inclusion timing.
		/// </summary>
		public const string DayInclusionTimingName = "DayInclusion";

		/// <summary>
		/// The name of the attribute that holds the days to include.
		/// </summary>
		protected const string InclusionDaysAttributeName = "daysToInclude";

		/// <summary>
		/// The delimiter of the days to include.
		/// </summary>
		protected const char InclusionDaysDelimiter = ',';
	}
}
