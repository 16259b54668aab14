namespace ZenmeDor.Web
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Reads and writes the text the schedule forms bind as the values a timing is made of.
    /// </summary>
    internal static class ScheduleText
    {
        /// <summary>The date of a form's date text (the current culture's, or yyyy-MM-dd); the earliest date when empty.</summary>
        public static DateTime Date(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date.Date : DateTime.MinValue;
        }

        /// <summary>The time span of a form's time text ([d.]hh:mm[:ss]); zero when empty.</summary>
        public static TimeSpan Time(string value)
        {
            TimeSpan time;
            return TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out time) ? time : TimeSpan.Zero;
        }

        /// <summary>The number of a form's number text; zero when empty.</summary>
        public static int Number(string value)
        {
            int number;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
        }

        /// <summary>The form text of a date.</summary>
        public static string Date(DateTime value)
        {
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>The form text of a time span.</summary>
        public static string Time(TimeSpan value)
        {
            return value.ToString("c", CultureInfo.InvariantCulture);
        }
    }
}
