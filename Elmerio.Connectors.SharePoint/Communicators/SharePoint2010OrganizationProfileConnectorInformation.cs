/*
 * Holds the settings of a SharePoint 2010 organization profile connector as read-only values fixed
 * at construction: case change for domain names, object graph and page size limits, the wide
 * ampersand switch and two reference field names. The two field names must not be null. The
 * numbers and flags are stored without checks.
 */
namespace Elmerio.Communicators
{
    using System;

    /// <summary>The settings of a SharePoint 2010 organization profile connector.</summary>
    public class SharePoint2010OrganizationProfileConnectorInformation : ISharePoint2010OrganizationProfileConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="SharePoint2010OrganizationProfileConnectorInformation"/> class.</summary>
        public SharePoint2010OrganizationProfileConnectorInformation(CaseChange domainNameCaseChange, int maxItemsInObjectGraph, int pageSize, bool replaceWideAmpersands, string idMReferenceField, string idMParentProfileReferenceField)
        {
            // Only null is rejected, so an empty field name is kept. pageSize and
            // maxItemsInObjectGraph are stored without a range check, so 0 or a negative number is
            // kept as given.
            if (idMReferenceField == null) throw new ArgumentNullException("idMReferenceField");
            if (idMParentProfileReferenceField == null) throw new ArgumentNullException("idMParentProfileReferenceField");
            DomainNameCaseChange = domainNameCaseChange;
            MaxItemsInObjectGraph = maxItemsInObjectGraph;
            PageSize = pageSize;
            ReplaceWideAmpersands = replaceWideAmpersands;
            IdMReferenceField = idMReferenceField;
            IdMParentProfileReferenceField = idMParentProfileReferenceField;
        }

        /// <inheritdoc />
        public CaseChange DomainNameCaseChange { get; private set; }

        /// <inheritdoc />
        public int MaxItemsInObjectGraph { get; private set; }

        /// <inheritdoc />
        public int PageSize { get; private set; }

        /// <inheritdoc />
        public bool ReplaceWideAmpersands { get; private set; }

        /// <inheritdoc />
        public string IdMReferenceField { get; private set; }

        /// <inheritdoc />
        public string IdMParentProfileReferenceField { get; private set; }
    }
}
