namespace ZenmeDor.IO
{
	using System;
	using System.Globalization;
	using System.IO;

	/// <summary>
	/// Formats a DateTime as generalized time with milliseconds, for example 20240101123000.000Z.
	/// </summary>
	public class LDIFGeneralizedTimeValueSpec : ILDIFGeneralizedTimeValueSpec
	{
		private readonly DateTime _SourceDateTime;
		/// <summary>
		/// Static but reassigned by every constructor, so all instances share the last adapter
		/// created.
		/// </summary>
		private static TimeSpanToUTCOffsetStringAdapter _TimeSpanToUtcOffsetStringAdapter;

		private const string DateTimeFormat = "yyyyMMddHHmmss.fff";
		private const string ZuluSpecification = "Z";

		public LDIFGeneralizedTimeValueSpec(DateTime sourceDateTime)
		{
			_SourceDateTime = sourceDateTime;
			_TimeSpanToUtcOffsetStringAdapter = new TimeSpanToUTCOffsetStringAdapter();
		}

		private string GetGeneralizedTimeString()
		{
			var utcOffsetString = ZuluSpecification;
			var dateTime = _SourceDateTime;
			// Local times keep their clock time and get the local offset suffix instead of "Z"; Utc
			// and Unspecified times are written unchanged with "Z".
			if (dateTime.Kind == DateTimeKind.Local)
			{
				var utcOffset = TimeZoneInfo.Local.GetUtcOffset(dateTime);
				utcOffsetString = _TimeSpanToUtcOffsetStringAdapter.Transform(utcOffset);
			}
			
			// ToString uses the invariant culture, so a culture with another calendar (e.g. th-TH's
			// Buddhist years) does not change the year written.
			return string.Format("{0}{1}", dateTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture), utcOffsetString);
		}

		public void WriteComponent(TextWriter writer)
		{
			writer.Write(LDIFConstants.Colon);
			writer.Write(LDIFConstants.FILL);
			writer.Write(GetGeneralizedTimeString());
		}

		public string Value
		{
			get
			{
				return GetGeneralizedTimeString();
			}
		}
	}
}
