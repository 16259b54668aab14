namespace ZenmeDor.IO
{
    using System;

    /// <summary>
    /// This is a value adapter that converts a <see cref="TimeSpan"/> value to a UTC offset
    /// <see cref="String"/> value.
    /// </summary>
    /// <remarks>
    /// UTC offset is a term referring to offsets from UTC.
    /// 
    /// UTC+00:00 => Greenwich Mean Time, Western European Time
    /// UTC+01:00 => Central European Time, West African Time
    /// UTC+02:00 => Eastern European Time, Central African Time
    /// UTC+03:00 => Moscow Time, East African Time
    /// 
    /// UTC-00:00 => Greenwich Mean Time, Western European Time
    /// UTC-02:00 => Fernando De Noronha
    /// UTC-03:00 => Rio De Janeiro, Brasilia, Buenos Aires
    ///
    /// Real example:
    /// Melbourne, Australia during daylight saving time = UTC+11
    /// 
    /// Ref: http://en.wikipedia.org/wiki/UTC_offset
    /// </remarks>
    public class TimeSpanToUTCOffsetStringAdapter : IValueAdapter<String, TimeSpan>
    {
        /// <summary>
        /// The format to use when converting a negative (i.e. 'behind/before UTC') offset.
        /// </summary>
        private const String NegativeOffsetFormat = "-{0}";

        /// <summary>
        /// The format to use when converting a positive (i.e. 'ahead/after UTC') offset.
        /// </summary>
        private const String PositiveOffsetFormat = "+{0}";

        /// <summary>
        /// The format to use when converting the hour or minute portion of the UTC offset.
        /// </summary>
        private const String TwoDigitFormat = "D2";

        /// <summary>
        /// Converts the supplied <paramref name="sourceValue"/> to an UTC offset string representation,
        /// i.e. +1 => +0100.
        /// </summary>
        /// <param name="sourceValue">The value to be converted into an UTC offset string.</param>
        /// <returns>Returns a UTC offset string.</returns>
        public String Transform(TimeSpan sourceValue)
        {
            // Hours and Minutes keep the sign of the span, so Abs is needed; the sign is applied
            // once below. Days are dropped, so spans of 24 hours or more wrap.
            String hourText = Math.Abs(sourceValue.Hours).ToString(TwoDigitFormat);
            String minutesText = Math.Abs(sourceValue.Minutes).ToString(TwoDigitFormat);
            // Seconds are discarded; for example, 5 hours 30 minutes gives "0530".
            String returnValue = String.Format("{0}{1}", hourText, minutesText);

            // Zero counts as positive and yields "+0000". A span of minus 3 hours 30 minutes
            // yields "-0330", and minus 30 minutes yields "-0030", because the sign comes from the
            // whole span and not from the hour part.
            returnValue = String.Format(sourceValue >= TimeSpan.Zero ? PositiveOffsetFormat : NegativeOffsetFormat, returnValue);

            return returnValue;
        }
    }
}
