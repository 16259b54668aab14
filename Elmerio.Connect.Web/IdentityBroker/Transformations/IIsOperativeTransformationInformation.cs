namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The configuration of an is operative transformation.
    /// </summary>
    public interface IIsOperativeTransformationInformation
    {
        /// <summary>Gets the start date field.</summary>
        GroupedNameValueCollectionKey Start { get; }

        /// <summary>Gets the end date field.</summary>
        GroupedNameValueCollectionKey End { get; }

        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey Destination { get; }

        /// <summary>Gets the value written when operative.</summary>
        string IsOperativeFlag { get; }

        /// <summary>Gets the value written when not operative.</summary>
        string IsNotOperativeFlag { get; }

        /// <summary>Gets a value indicating whether the dates are compared in local time.</summary>
        bool AdjustForLocal { get; }

        /// <summary>Gets a value indicating whether the end date itself is operative.</summary>
        bool Inclusive { get; }

        /// <summary>Gets a value indicating whether no end date means operative.</summary>
        bool NullEndDateValid { get; }
    }
}
