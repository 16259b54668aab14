/*
 * Holds the settings of a SharePoint 2010 user profile connector: case change for domain names,
 * object graph and page size limits, and two switches for SID history and wide ampersands. All
 * values are read-only after construction.
 */
namespace Elmerio.Communicators
{
    /// <summary>The settings of a SharePoint 2010 user profile connector.</summary>
    public class SharePoint2010UserProfileConnectorInformation : ISharePoint2010UserProfileConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="SharePoint2010UserProfileConnectorInformation"/> class.</summary>
        public SharePoint2010UserProfileConnectorInformation(CaseChange domainNameCaseChange, int maxItemsInObjectGraph, int pageSize, bool enforceSIDHistory, bool replaceWideAmpersands)
        {
            // Nothing is validated here: a page size of 0 or a negative object graph limit is
            // stored as given, so any range rule has to be enforced by the code that uses these
            // values.
            DomainNameCaseChange = domainNameCaseChange;
            MaxItemsInObjectGraph = maxItemsInObjectGraph;
            PageSize = pageSize;
            EnforceSIDHistory = enforceSIDHistory;
            ReplaceWideAmpersands = replaceWideAmpersands;
        }

        /// <inheritdoc />
        public CaseChange DomainNameCaseChange { get; private set; }

        /// <inheritdoc />
        public int MaxItemsInObjectGraph { get; private set; }

        /// <inheritdoc />
        public int PageSize { get; private set; }

        /// <inheritdoc />
        public bool EnforceSIDHistory { get; private set; }

        /// <inheritdoc />
        public bool ReplaceWideAmpersands { get; private set; }
    }
}
