/*
 * Concrete parser that receives its map from opening to closing container characters through the
 * constructor and builds IdentifierEntitySearchInformation results from the parsed pieces.
 */
using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Converts an entity identifier search string to an object instance
    /// </summary>
    public class IdentifierEntitySearchInformationFactory : IdentifierEntitySearchInformationFactoryBase
    {
        private readonly IDictionary<char, char> _SupportedContainerKeys;

        public IdentifierEntitySearchInformationFactory(IDictionary<char, char> supportedContainerKeys) : base()
        {
            _SupportedContainerKeys = supportedContainerKeys;
        }

        protected override IDictionary<char, char> SupportedContainerKeys
        {
            get { return _SupportedContainerKeys; }
        }

        /// <summary>
        /// When the query has no .attribute selector, the search targets the attribute named
        /// "Value"; otherwise the parsed attribute name is used unchanged.
        /// </summary>
        protected override IIdentifierEntitySearchInformation GenerateSearchContextInformation(string identifier, string attribute, string @operator, string value)
        {
            return attribute == null
                ? new IdentifierEntitySearchInformation(identifier, @operator, value, "Value")
                : new IdentifierEntitySearchInformation(identifier, @operator, value, attribute)
                ;
        }
    }
}
