/*
 * Turns a TimeSpan into a rough phrase using the largest unit that fits, with years of 365 days
 * and months of 30 days. Unit words come from TimingResources, and every count is truncated rather
 * than rounded.
 */
using System;
using System.Text;


namespace ZenmeDor
{
	/// <summary>
	/// Extension methods for timing values.
	/// </summary>
	public static class TimingExtensions
	{
		/// <summary>
		/// Returns a string representation approximating the timespan.
		/// </summary>
		/// <param name="timeSpan">The timespan</param>
		public static string ToFriendlyString(this TimeSpan timeSpan)
		{
			var sb = new StringBuilder();

			// See if we're in years.
			if ((int)timeSpan.TotalDays >= 365)
			{
				// Leftover days become whole 30-day months: 400 days gives 1 year with 35 days
				// left, so 1 month. 370 days gives 0 months, which still prints with the plural
				// word.
				int years = (int)timeSpan.TotalDays / 365;
				sb.Append(years);
				sb.AppendFormat(" {0}",(years > 1 ? TimingResources.Years : TimingResources.Year));

				int daysTemp = (int)timeSpan.TotalDays - (years * 365);
				int months = daysTemp / 30;
				sb.AppendFormat(" {0} ", TimingResources.And).Append(months).AppendFormat(" {0}", (months == 1 ? TimingResources.Month : TimingResources.Months));
			}
			else
				// Months?
				if ((int)timeSpan.TotalDays >= 60)
				{
					// Reached only from 60 days, so months is at least 2 and the plural word fits;
					// 89 days truncates to 2.
					var months = (int)timeSpan.TotalDays / 30;
					sb.Append(months).AppendFormat(" {0}", TimingResources.Months);
				}
				else
					if ((int)timeSpan.TotalDays >= 7)
					{
						// Counts truncate, so 13 days gives 1 week.
						int weeks = (int)timeSpan.TotalDays / 7;
						sb.Append(weeks);
						sb.AppendFormat(" {0}", (weeks == 1 ? TimingResources.Week : TimingResources.Weeks));
					}
					else
						if ((int)timeSpan.TotalDays >= 1)
						{
							int days = (int)timeSpan.TotalDays;
							sb.Append(days);
							sb.AppendFormat(" {0}", (days == 1 ? TimingResources.Day : TimingResources.Days));
						}
						else
							if ((int)timeSpan.TotalHours >= 1)
							{
								var hours = (int)timeSpan.TotalHours;
								sb.Append(hours);
								sb.AppendFormat(" {0}", (hours == 1 ? TimingResources.Hour : TimingResources.Hours));
							}
							else
							if ((int)timeSpan.TotalMinutes >= 1)
							{
								var minutes = (int)timeSpan.TotalMinutes;
								sb.Append(minutes);
								sb.AppendFormat(" {0}", (minutes == 1 ? TimingResources.Minute : TimingResources.Minutes));
							}
							else
								if ((int)timeSpan.TotalSeconds >= 1)
								{
									var seconds = (int)timeSpan.TotalSeconds;
									sb.Append(seconds);
									sb.AppendFormat(" {0}", (seconds == 1 ? TimingResources.Second : TimingResources.Seconds));
								}
								else
								{
									// Any span under one second, including zero and negative
									// spans, is reported as 1 second.
									sb.AppendFormat("1 {0}", TimingResources.Second);
								}

			return sb.ToString();
		}
	}
}
