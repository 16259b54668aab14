namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Defines constant data for mapping entities between IdentityBroker and Google.
    /// </summary>
    public static class UserSettingsContants
    {
        #region Fields

        /// <summary>
        /// The constant for the Date time format
        /// </summary>
        public const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// The constant for the False string
        /// </summary>
        public const string FalseString = "false";

        /// <summary>
        /// The constant for the True string
        /// </summary>
        public const string TrueString = "true";

        /// <summary>
        /// The constant for the label property
        /// </summary>
        public const string LabelProperty = "label";

        /// <summary>
        /// The constant for the name property
        /// </summary>
        public const string NameProperty = "name";

        /// <summary>
        /// The constant for the address property
        /// </summary>
        public const string AddressProperty = "address";

        /// <summary>
        /// The constant for the ReplyTo property
        /// </summary>
        public const string ReplyToProperty = "replyTo";

        /// <summary>
        /// The constant for the IsDefault property
        /// </summary>
        public const string IsDefaultProperty = "isDefault";

        /// <summary>
        /// The constant for the Enable property
        /// </summary>
        public const string EnableProperty = "enable";

        /// <summary>
        /// The constant for the ForwardTo property
        /// </summary>
        public const string ForwardToProperty = "forwardTo";

        /// <summary>
        /// The constant for the action property
        /// </summary>
        public const string ActionProperty = "action";

        /// <summary>
        /// The constant for the EnableFor property
        /// </summary>
        public const string EnableForProperty = "enableFor";

        /// <summary>
        /// The constant for the Subject property
        /// </summary>
        public const string SubjectProperty = "subject";

        /// <summary>
        /// The constant for the Message property
        /// </summary>
        public const string MessageProperty = "message";

        /// <summary>
        /// The constant for the ContactsOnly property
        /// </summary>
        public const string ContactsOnlyProperty = "contactsOnly";

        /// <summary>
        /// The constant for the DomainOnly property
        /// </summary>
        public const string DomainOnlyProperty = "domainOnly";

        /// <summary>
        /// The constant for the StartDate property
        /// </summary>
        public const string StartDateProperty = "startDate";

        /// <summary>
        /// The constant for the EndDate property
        /// </summary>
        public const string EndDateProperty = "endDate";

        /// <summary>
        /// The constant for the Signature property
        /// </summary>
        public const string SignatureProperty = "signature";

        #endregion Fields
    }
}
