namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The value a password field holds when a new password is to be made for the account.
    /// </summary>
    public class RequestPasswordCredential : ZenmeDor.Value.StringValue
    {
        /// <summary>
        /// The text of a password field that asks for a new password to be made.
        /// </summary>
        public const string PasswordRequestedText = "{PasswordRequested}";

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestPasswordCredential"/> class.
        /// </summary>
        public RequestPasswordCredential(string value)
            : base(value)
        {
        }
    }
}
