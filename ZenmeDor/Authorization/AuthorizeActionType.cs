namespace ZenmeDor
{
    /// <summary>
    /// This enumeration is the outcome of an authorization rule.
    /// </summary>
    public enum AuthorizeActionType
    {
        /// <summary>
        /// The rule does not decide.
        /// </summary>
        Unknown,

        /// <summary>
        /// The rule allows.
        /// </summary>
        Allow,

        /// <summary>
        /// The rule denies.
        /// </summary>
        Deny
    }
}
