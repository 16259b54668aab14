/*
 * Wraps an exception caught while loading plug-ins together with the UTC time it was wrapped, and
 * renders both as a fatal-severity log entry on request.
 */
using Elmerio.Notification;

namespace ZenmeDor
{
	using System;
	using Elmerio.Product.EventBroker.Framework;

	[Serializable]
	public class ExtensibilityPlugInDictionaryError : ILogEntryNotification
	{
		#region Constructors

		public ExtensibilityPlugInDictionaryError(Exception exception)
		{
			Exception = exception;
			TimeStamp = DateTime.UtcNow;
		}

		#endregion

		#region Properties

		#region ILogEntryNotification Members

		public Exception Exception { get; set; }

		public DateTime TimeStamp { get; private set; }

		#endregion

		#endregion

		#region Methods

		#region ILogEntryNotification Members

		public ILogEntry GetLogEntry()
		{
			// The message template gets a newline as argument 0 and the exception as argument 1,
			// while source and module text come from the resources.
			return new LogEntry(TimeStamp, ExtensiblityExceptionResources.PlugInErrorSource,
				ExtensiblityExceptionResources.PlugInErrorModule, SeverityType.Fatal,
				string.Format(ExtensiblityExceptionResources.PlugInErrorMessageTemplate, Environment.NewLine,
				Exception), LoggingLevel.Fatal);
		}

		#endregion

		#endregion
	}
}
