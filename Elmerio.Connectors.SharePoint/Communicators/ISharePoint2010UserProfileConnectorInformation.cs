namespace Elmerio.Communicators
{
    /// <summary>
    /// The settings of a SharePoint 2010 user profile connector.
    /// </summary>
    public interface ISharePoint2010UserProfileConnectorInformation
    {
        /// <summary>Gets how domain names are cased in distinguished names.</summary>
        CaseChange DomainNameCaseChange { get; }

        /// <summary>Gets the most objects a service message may hold.</summary>
        int MaxItemsInObjectGraph { get; }

        /// <summary>Gets the number of profiles read per page.</summary>
        int PageSize { get; }

        /// <summary>Gets a value indicating whether profile migration enforces SID history.</summary>
        bool EnforceSIDHistory { get; }

        /// <summary>Gets a value indicating whether full-width ampersands are read as "&amp;".</summary>
        bool ReplaceWideAmpersands { get; }
    }
}
