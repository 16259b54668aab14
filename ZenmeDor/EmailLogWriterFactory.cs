/*
 * Builds an EmailLogWriter from the attributes of one configuration element; LogWriterGenerator
 * registers this factory under the name Email.
 */
namespace ZenmeDor
{
    using System.Xml.Linq;

    public class EmailLogWriterFactory : LogWriterFactoryBase
    {
        public const string EmailLogWriterFactoryName = "Email";

        public const string FromAddressAttributeName = "fromAddress";

        public const string ReplyToAddressAttributeName = "replyToAddress";

        public const string SenderAddressAttributeName = "senderAddress";

        public const string SmtpHostAttributeName = "smtpHost";

        public const string SubjectPrefixAttributeName = "subjectPrefix";

        public const string ToAddressAttributeName = "toAddress";

        public override ILogWriter CreateComponent(XElement configuration)
        {
            var smtpHost = GetAttributeValue(configuration, SmtpHostAttributeName);
            var senderAddress = GetAttributeValue(configuration, SenderAddressAttributeName);
            // Reply-to and from are read with the sender address supplied as the default, unlike
            // the other four attributes, which is why senderAddress has to be read before them.
            var replyToAddress = GetDefaultAttributeValue(configuration, ReplyToAddressAttributeName, senderAddress);
            var fromAddress = GetDefaultAttributeValue(configuration, FromAddressAttributeName, senderAddress);
            var toAddress = GetAttributeValue(configuration, ToAddressAttributeName);
            var subjectPrefix = GetAttributeValue(configuration, SubjectPrefixAttributeName);

            // The arguments follow the six-parameter constructor's order: sender, then reply-to,
            // then from.
            var writer = new EmailLogWriter(smtpHost, senderAddress, replyToAddress, fromAddress, toAddress, subjectPrefix);
            return writer;
        }
    }
}
