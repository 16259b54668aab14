namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Exclusion Timing Base class.
	/// </summary>
	public class ExclusionDecoratorAttributeBase : TimingAttributeBase
	{
		/// <summary>
		/// The name of the finish attribute.
		/// </summary>
		protected const string ExclusionFinishAttributeName = "end";

		/// <summary>
		/// The name of the exclusion period element.
		/// </summary>
		protected const string ExclusionPeriodElementName = "ExclusionPeriod";

		/// <summary>
		/// The exclusion periods element name.
		/// </summary>
		protected const string ExclusionPeriodsElementName = "ExclusionPeriods";

		/// <summary>
		/// The name of the attribute for the exclusion start.
		/// </summary>
		protected const string ExclusionStartAttributeName = "start";
	}
}
