using System;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines a timing that will always return true if asked if
	/// it is due to be run.
	/// </summary>
	public class AlwaysTiming : TimingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AlwaysTiming"/> class.
		/// </summary>
		/// <param name="id">The id of the timing.</param>
		public AlwaysTiming(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Gets the time of the next <see cref="ITiming"/> run.
		/// </summary>
		/// <returns>The time of the next <see cref="ITiming"/>.</returns>
		public override DateTime NextRun
		{
			// NextRun is always the current time, so TimeToNextRun is zero apart from clock
			// movement between the two reads.
			get { return this.CurrentTime; }
		}

		/// <summary>
		/// Gets the Increment of <see cref="ITiming"/>.
		/// </summary>
		/// <returns>The value of the Increment.</returns>
		public override TimeSpan Increment
		{
			// The increment is zero because the timing does not step between runs.
			get { return default(TimeSpan); }
		}

		/// <summary>
		/// Gets the display values.
		/// </summary>
		public override string DisplayValue()
		{
			return TimingResources.AlwaysTimingDisplayValueTemplate;
		}

		/// <summary>
		/// Checks the timing due base.
		/// </summary>
		/// <returns>
		/// A bool representing whether it is time for this Timing to perform.
		/// </returns>
		protected override bool CheckTimingDueBase()
		{
			// This timing is due on every check unless it has been marked expired.
			return true;
		}

		public override ITiming Clone()
		{
			// The clone keeps the key but not UseLocalTime or the expired state.
			return new AlwaysTiming(this.Key);
		}
	}
}
