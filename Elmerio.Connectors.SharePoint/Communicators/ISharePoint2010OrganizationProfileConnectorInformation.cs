namespace Elmerio.Communicators
{
    /// <summary>
    /// The settings of a SharePoint 2010 organization profile connector.
    /// </summary>
    public interface ISharePoint2010OrganizationProfileConnectorInformation
    {
        /// <summary>Gets how domain names are cased in distinguished names.</summary>
        CaseChange DomainNameCaseChange { get; }

        /// <summary>Gets the most objects a service message may hold.</summary>
        int MaxItemsInObjectGraph { get; }

        /// <summary>Gets the number of organizations read per page.</summary>
        int PageSize { get; }

        /// <summary>Gets a value indicating whether full-width ampersands are read as "&amp;".</summary>
        bool ReplaceWideAmpersands { get; }

        /// <summary>Gets the organization property that holds the Identity Broker reference of the organization.</summary>
        string IdMReferenceField { get; }

        /// <summary>Gets the Identity Broker field that holds the parent organization's reference.</summary>
        string IdMParentProfileReferenceField { get; }
    }
}
