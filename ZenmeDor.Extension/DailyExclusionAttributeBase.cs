namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Daily Exclusion Timing Base class.
	/// </summary>
	public class DailyExclusionAttributeBase : ExclusionDecoratorAttributeBase
	{
		/// <summary>
		/// The name of the daily exclusion timing.
		/// </summary>
		public const string DailyExclusionTimingName = "DailyExclusion";

		/// <summary>
		/// The Delimiter used in the on days to exclude string.
		/// </summary>
		protected const string DaysExclusionAppliesDelimeter = ",";

		/// <summary>
		/// The name of the attribute for the on days to exclude.
		/// </summary>
		protected const string DaysExclusionAppliesAttributeName = "daysExclusionApplies";
	}
}
