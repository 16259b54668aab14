/*
 * Checks that task notifications pass through a stack of message-service decorators to a log
 * writer. The outer scheduled decorator holds messages until the schedule composite is polled, the
 * async decorator sits below it, and the base service delivers to subscribers. A recording writer,
 * subscribed through a log writer sink, keeps each entry's message so the tests can assert what
 * arrived and in what order. A sample factory supplies the started, completed and errored events
 * and the process detail that TaskNotifier publishes while it is alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Notification;
using Xunit;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Security.Tests.Framework
{
    /// <summary>
    /// Task notifications travel through the engine's queued, scheduled message service to the subscribed sinks.
    /// </summary>
    public class NotificationTests
    {
        /// <summary>
        /// Messages queued by the scheduled decorator wait here until Poll runs the due jobs.
        /// </summary>
        private readonly ScheduleComposite _Scheduler = new ScheduleComposite();
        private readonly RecordingLogWriter _Writer = new RecordingLogWriter();
        private readonly IAsyncNotificationMessageService _MessageService;

        public NotificationTests()
        {
            // AlwaysTiming makes every poll due, so a single Poll delivers everything queued so
            // far.
            _MessageService = new ScheduledNotificationMessageServiceDecorator(new AsyncNotificationMessageServiceDecorator(new NotificationMessageService()), new AlwaysTiming(Guid.NewGuid()), _Scheduler);
            // The sink is subscribed under the log entry notification type, and the sample events
            // reach the recording writer through that subscription.
            _MessageService.Subscribe<ILogEntryNotification>(new LogWriterSink(_Writer));
        }

        [Fact]
        public void TaskStartAndCompletionReachTheLogWriterWhenTheSchedulerDelivers()
        {
            // While the notifier is alive, its process detail is listed in
            // ProcessScope.CurrentDetails. Disposing it without an error sends the completion
            // message and removes the detail.
            using (new TaskNotifier(_MessageService, new SampleTaskFactory()))
            {
                Assert.Single(ProcessScope.CurrentDetails, detail => detail.Title == "Sample");
            }

            // Nothing has been delivered yet, because the scheduler has not been polled.
            Assert.Empty(_Writer.Messages);
            // SynchronousJobExecutor runs the queued deliveries on this thread, so the asserts
            // that follow see their results.
            _Scheduler.Poll(new SynchronousJobExecutor());

            Assert.Equal(new[] { "started", "completed" }, _Writer.Messages);
            Assert.DoesNotContain(ProcessScope.CurrentDetails, detail => detail.Title == "Sample");
        }

        [Fact]
        public void ErroredTaskSendsNoCompletion()
        {
            using (var notifier = new TaskNotifier(_MessageService, new SampleTaskFactory()))
            {
                // Because the error is reported before disposal, disposal sends no completion, and
                // only the started and errored messages arrive.
                notifier.Errored(new InvalidOperationException("boom"));
            }

            _Scheduler.Poll(new SynchronousJobExecutor());

            Assert.Equal(2, _Writer.Messages.Count);
            // The errored message starts with the event's own text, then a new line, then an error
            // details section that includes the exception message.
            Assert.StartsWith("errored" + Environment.NewLine + "Error details:", _Writer.Messages[1]);
            Assert.Contains("boom", _Writer.Messages[1]);
        }

        /// <summary>
        /// Stores each entry's message text in arrival order.
        /// </summary>
        private class RecordingLogWriter : ILogWriter
        {
            public List<string> Messages { get; } = new List<string>();

            public void WriteLogEntry(ILogEntry logEntry) => Messages.Add(logEntry.LogEntryMessage);

            public void Dispose()
            {
            }
        }

        private class SampleTaskFactory : ITaskNotificationFactory
        {
            public IStartedEvent GetStartedMessage(Guid taskId) => new SampleStarted(taskId);

            public IServiceProcessDetail GetServiceProcessDetail() => new ServiceProcessDetail { Title = "Sample" };

            public ITaskCompletedEvent GetCompletedMessage(Guid taskId, TimeSpan duration) => new SampleCompleted(taskId, duration);

            public IErroredEvent GetErroredMessage(Guid taskId, Exception error, TimeSpan duration) => new SampleErrored(taskId, error, duration);
        }

        [Serializable]
        private class SampleStarted : TaskEvent, IStartedEvent
        {
            public SampleStarted(Guid taskId) : base(taskId)
            {
            }

            /// <summary>
            /// Each override supplies one part of the log entry; among the sample events only the
            /// message, level and severity differ.
            /// </summary>
            protected override LoggingLevel GetLogEntryLevel() => LoggingLevel.Normal;

            protected override string GetLogEntryMessage() => "started";

            protected override SeverityType GetLogEntrySeverity() => SeverityType.Informational;

            protected override string GetLogEntryModule() => "Sample";

            protected override string GetLogEntrySource() => "Tests";
        }

        [Serializable]
        private class SampleCompleted : TaskCompletedEvent
        {
            public SampleCompleted(Guid taskId, TimeSpan duration) : base(taskId, duration)
            {
            }

            protected override LoggingLevel GetLogEntryLevel() => LoggingLevel.Normal;

            protected override string GetLogEntryMessage() => "completed";

            protected override SeverityType GetLogEntrySeverity() => SeverityType.Informational;

            protected override string GetLogEntryModule() => "Sample";

            protected override string GetLogEntrySource() => "Tests";
        }

        [Serializable]
        private class SampleErrored : TaskErroredEvent
        {
            public SampleErrored(Guid taskId, Exception error, TimeSpan duration) : base(taskId, error, duration)
            {
            }

            protected override LoggingLevel GetLogEntryLevel() => LoggingLevel.Error;

            /// <summary>
            /// Errored events override GetErrorLogEntryMessage instead of the message itself, and
            /// the error details follow this text in the delivered message.
            /// </summary>
            protected override string GetErrorLogEntryMessage() => "errored";

            protected override SeverityType GetLogEntrySeverity() => SeverityType.Critical;

            protected override string GetLogEntryModule() => "Sample";

            protected override string GetLogEntrySource() => "Tests";
        }
    }
}
