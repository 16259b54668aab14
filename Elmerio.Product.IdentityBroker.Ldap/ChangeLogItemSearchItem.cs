/*
 * Wraps one search result either as an already built LDAP entry or as a change log item converted
 * on request.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;
using Elmerio.Product.IdentityBroker.Rfc4511;

namespace Elmerio.Product.IdentityBroker
{
    public class ChangeLogItemSearchItem : ISearchRequestItem
    {
        private readonly IRfcSearchResultEntry _Result;
        private readonly ChangeLogToLDAPEntryConverter _Converter;
        private readonly IChangeLogItem _ChangeLogItem;

        public ChangeLogItemSearchItem(ChangeLogToLDAPEntryConverter converter, IChangeLogItem changeLogItem)
        {
            _Converter = converter;
            _ChangeLogItem = changeLogItem;
        }

        public ChangeLogItemSearchItem(IRfcSearchResultEntry result)
        {
            _Result = result;
        }

        public IRfcSearchResultEntry GetLDAPMessageFromItem()
        {
            // A prebuilt result is returned first; otherwise the converter runs on each call, with
            // no caching.
            return _Result ?? _Converter.Transform(_ChangeLogItem);
        }

        /// <summary>
        /// Null when the item was created from a ready result.
        /// </summary>
        public IChangeLogItem ChangeLogItem => _ChangeLogItem;
    }
}
