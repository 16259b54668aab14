/*
 * Sends each log entry as one email over SMTP. The constructors only store the host, the addresses
 * and the subject prefix. Each WriteLogEntryBase call then builds a new SmtpClient and MailMessage
 * from them, maps the entry's severity to a mail priority, and sends the message synchronously.
 * The address strings are parsed into MailAddress objects only at send time, so a malformed
 * configured address raises an exception on every write, not during construction.
 */
namespace ZenmeDor
{
    using System.Net.Mail;

    public class EmailLogWriter : LogWriterBase
    {
        /// <summary>
        /// Timestamps become eight digits, year then month then day, so subjects with the same
        /// prefix sort by date as plain text.
        /// </summary>
        private const string _DateFormat = "yyyyMMdd";

        private readonly string _FromMailAddress;

        private readonly string _ReplyMailAddress;

        private readonly string _SenderMailAddress;

        private readonly string _SmtpHost;

        private readonly string _SubjectPrefix;

        private readonly string _ToMailAddress;

        /// <summary>
        /// The single from address also serves as the sender and the reply-to address.
        /// </summary>
        public EmailLogWriter(string smtpHost, string fromMailAddress, string toMailAddress, string subjectPrefix)
            : this(smtpHost, fromMailAddress, fromMailAddress, fromMailAddress, toMailAddress, subjectPrefix)
        {
        }

        public EmailLogWriter(string smtpHost, string senderMailAddress, string replyMailAddress, string fromMailAddress, string toMailAddress, string subjectPrefix)
        {
            _SmtpHost = smtpHost;
            _SenderMailAddress = senderMailAddress;
            _ReplyMailAddress = replyMailAddress;
            _FromMailAddress = fromMailAddress;
            _ToMailAddress = toMailAddress;
            _SubjectPrefix = subjectPrefix;
        }

        protected sealed override void WriteLogEntryBase(ILogEntry logEntry)
        {
            var smtpClient = new SmtpClient();
            smtpClient.Host = _SmtpHost;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            MailMessage message;
            var send = new MailAddress(_SenderMailAddress);
            var replyTo = new MailAddress(_ReplyMailAddress);
            var from = new MailAddress(_FromMailAddress);
            var to = new MailAddress(_ToMailAddress);
            message = new MailMessage(from, to);
            message.Sender = send;
            message.ReplyTo = replyTo;
            // Critical maps to High and Informational to Low; Warning and any other severity get
            // Normal.
            switch (logEntry.LogEntrySeverity)
            {
                case SeverityType.Critical:
                    message.Priority = MailPriority.High;
                    break;

                case SeverityType.Informational:
                    message.Priority = MailPriority.Low;
                    break;

                case SeverityType.Warning:
                    message.Priority = MailPriority.Normal;
                    break;

                default:
                    message.Priority = MailPriority.Normal;
                    break;
            }

            // With prefix "Ops ", source "Web" and module "Auth", the subject is "Ops " followed
            // by the eight date digits and then " - Web:Auth"; nothing is inserted between the
            // prefix and the date.
            message.Subject = string.Format("{0}{1} - {2}:{3}",
                _SubjectPrefix,
                logEntry.Timestamp.ToString(_DateFormat),
                logEntry.LogEntrySource,
                logEntry.LogEntryModule);
            message.Body = logEntry.LogEntryMessage;

            smtpClient.Send(message);
        }
    }
}
