/*
 * Holds the state shared by timings: a key, a local-time flag and an expired flag. CheckDue
 * returns false once SetTimingExpired has been called, and otherwise defers to the subclass's
 * CheckTimingDueBase.
 */
using System;

namespace ZenmeDor.Extension
{
	public abstract class TimingBase : ITiming
	{
		private Guid _ID;

		public abstract DateTime NextRun { get; }

		public abstract TimeSpan Increment { get; }

		public abstract string DisplayValue();

		protected abstract bool CheckTimingDueBase();

		public abstract ITiming Clone();

		protected TimingBase(Guid id)
		{
			this.TimingExpired = false;
			this._ID = id;
		}

		/// <summary>
		/// The clock is read on every access, in UTC unless UseLocalTime is set, so TimeToNextRun
		/// and subclasses read the same clock.
		/// </summary>
		protected DateTime CurrentTime
		{
			get
			{
				if (this.UseLocalTime)
				{
					return TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Local);
				}

				return DateTime.UtcNow;
			}
		}

		public bool UseLocalTime { get; set; }

		public bool TimingExpired { get; private set; }

		public bool CheckDue()
		{
			bool result;

			if (this.TimingExpired)
			{
				result = false;
			}
			else
			{
				result = this.CheckTimingDueBase();
			}

			return result;
		}

		public TimeSpan TimeToNextRun
		{
			get { return (this.NextRun - this.CurrentTime); }
		}

		public void SetKey(Guid id)
		{
			this._ID = id;
		}

		public Guid Key
		{
			get { return this._ID; }
		}

		protected void SetTimingExpired()
		{
			this.TimingExpired = true;
		}
	}
}
