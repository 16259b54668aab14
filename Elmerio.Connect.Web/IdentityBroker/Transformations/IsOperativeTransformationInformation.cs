/*
 * Holds the settings of an is operative transformation. The constructor fills them once: the
 * start, end and destination keys, the two flag strings and three switches. The private setters
 * keep them unchanged afterwards.
 */
namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The configuration of an is operative transformation.
    /// </summary>
    public class IsOperativeTransformationInformation : IIsOperativeTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsOperativeTransformationInformation"/> class.
        /// </summary>
        public IsOperativeTransformationInformation(GroupedNameValueCollectionKey start, GroupedNameValueCollectionKey end, GroupedNameValueCollectionKey destination, string isOperativeFlag, string isNotOperativeFlag, bool adjustForLocal, bool inclusive, bool nullEndDateValid)
        {
            // The arguments are stored as passed without checks, so null keys or flag strings
            // reach the properties unchanged.
            Start = start;
            End = end;
            Destination = destination;
            // IsOperativeFlag and IsNotOperativeFlag are separate strings; nothing here stops them
            // from being equal or empty.
            IsOperativeFlag = isOperativeFlag;
            IsNotOperativeFlag = isNotOperativeFlag;
            // AdjustForLocal, Inclusive and NullEndDateValid are independent flags; the
            // constructor ties them to none of the keys.
            AdjustForLocal = adjustForLocal;
            Inclusive = inclusive;
            NullEndDateValid = nullEndDateValid;
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey Start { get; private set; }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey End { get; private set; }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey Destination { get; private set; }

        /// <inheritdoc/>
        public string IsOperativeFlag { get; private set; }

        /// <inheritdoc/>
        public string IsNotOperativeFlag { get; private set; }

        /// <inheritdoc/>
        public bool AdjustForLocal { get; private set; }

        /// <inheritdoc/>
        public bool Inclusive { get; private set; }

        /// <inheritdoc/>
        public bool NullEndDateValid { get; private set; }
    }
}
