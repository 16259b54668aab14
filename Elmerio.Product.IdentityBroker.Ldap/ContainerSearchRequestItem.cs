/*
 * Wraps one container's metadata as a search result item; the LDAP entry is built only when
 * GetLDAPMessageFromItem is called, by passing the held container to the injected converter, so
 * every call converts it afresh.
 */
namespace Elmerio.Product.IdentityBroker
{
    public class ContainerSearchRequestItem : ISearchRequestItem
    {
        private readonly ContainerToLDAPEntryConverter _Converter;
        private readonly IContainerMetadata _Container;

        public ContainerSearchRequestItem(ContainerToLDAPEntryConverter converter, IContainerMetadata container)
        {
            _Container = container;
            _Converter = converter;
        }

        public IRfcSearchResultEntry GetLDAPMessageFromItem()
        {
            return _Converter.Transform(_Container);
        }

        public IContainerMetadata Container
        {
            get
            {
                return _Container;
            }
        }
    }
}
