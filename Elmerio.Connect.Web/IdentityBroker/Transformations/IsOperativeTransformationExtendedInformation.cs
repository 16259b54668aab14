namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the configuration of an is operative transformation.
    /// </summary>
    public class IsOperativeTransformationExtendedInformation
    {
        /// <summary>Gets or sets the start date field.</summary>
        public GroupedNameValueCollectionKey Start { get; set; }

        /// <summary>Gets or sets the end date field.</summary>
        public GroupedNameValueCollectionKey End { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey Destination { get; set; }

        /// <summary>Gets or sets the value written when operative.</summary>
        public string IsOperativeFlag { get; set; }

        /// <summary>Gets or sets the value written when not operative.</summary>
        public string IsNotOperativeFlag { get; set; }

        /// <summary>Gets or sets a value indicating whether the dates are compared in local time.</summary>
        public bool AdjustForLocal { get; set; }

        /// <summary>Gets or sets a value indicating whether the end date itself is operative.</summary>
        public bool Inclusive { get; set; }

        /// <summary>Gets or sets a value indicating whether no end date means operative.</summary>
        public bool NullEndDateValid { get; set; }
    }
}
