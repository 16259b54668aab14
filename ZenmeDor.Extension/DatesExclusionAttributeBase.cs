namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Dates Exclusion Timing Base class.
	/// </summary>
	public class DatesExclusionAttributeBase : ExclusionDecoratorAttributeBase
	{
		/// <summary>
		/// The name of the dates exclusion timing.
		/// </summary>
		public const string DatesExclusionTimingName = "DatesExclusion";
	}
}
