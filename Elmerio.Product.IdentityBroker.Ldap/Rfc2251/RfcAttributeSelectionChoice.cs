namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>What the attribute list of a search asks for.</summary>
    public enum RfcAttributeSelectionChoice
    {
        /// <summary>The list could not be read.</summary>
        InvalidAttributes,
        /// <summary>"1.1" alone: no attributes.</summary>
        NoAttributes,
        /// <summary>Named attributes only.</summary>
        List,
        /// <summary>An empty list or "*": all user attributes.</summary>
        AllUserAttributes,
        /// <summary>All user attributes, under the change log's name.</summary>
        All = AllUserAttributes,
        /// <summary>"+": all operational attributes (and the named ones).</summary>
        AllOperationalAttributes,
        /// <summary>"*" and "+": every attribute.</summary>
        AllAttributes,
        /// <summary>Every attribute, under the change log's name.</summary>
        AllOperational = AllAttributes
    }
}
