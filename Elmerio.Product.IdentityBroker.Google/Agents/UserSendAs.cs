namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// One address a user can send mail as.
    /// </summary>
    public class UserSendAs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserSendAs"/> class, enabled.
        /// </summary>
        public UserSendAs(string name, string address, string replyTo, bool isDefault)
            : this(address, name, isDefault, true, replyTo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSendAs"/> class, as the mail settings
        /// service returns one.
        /// </summary>
        public UserSendAs(string address, string name, bool isDefault, bool isEnabled, string replyTo)
        {
            this.Address = address;
            this.Name = name;
            this.Default = isDefault;
            this.Enabled = isEnabled;
            this.ReplyTo = replyTo;
        }

        /// <summary>The name shown as the sender.</summary>
        public string Name { get; }

        /// <summary>The address mail is sent as.</summary>
        public string Address { get; }

        /// <summary>The reply-to address, if any.</summary>
        public string ReplyTo { get; }

        /// <summary>Whether this is the user's default sender.</summary>
        public bool Default { get; }

        /// <summary>Whether the address can be used.</summary>
        public bool Enabled { get; }
    }
}
