/*
 * Builds the LDAP search result entry for a container from its DN, returning only the attributes
 * the request's selection asks for. The selection is stored at construction and checked by
 * IsSelected for each candidate attribute. A candidate is included when it is named or matched by
 * a wildcard of its kind. Three attributes can be returned: the RDN's own attribute, objectClass
 * "top"/"container", and the operational subschemaSubentry, which points at "cn=schema".
 */
using System;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;
using AdapterEngineExtentions = Elmerio.Product.IdentityBroker.RequestHandlers.Handlers.RequestHandlerAdapterEngineExtentions;
using CollectionsExtentions = ZenmeDor.EnumerableExtensions;
using Framework = ZenmeDor;
using IO = ZenmeDor.IO;
using LDAPMessages = Elmerio.Product.IdentityBroker.LDAPEngineResources;
using Rfc2251 = Elmerio.Product.IdentityBroker.Rfc2251;
using Rfc4511 = Elmerio.Product.IdentityBroker.Rfc4511;


namespace Elmerio.Product.IdentityBroker
{
    public class ContainerToLDAPEntryConverter
        :IValueAdapter<RfcSearchResultEntry, IContainerMetadata>
    {
        #region Constructors
        public ContainerToLDAPEntryConverter(RfcAttributeSelection attributes)
        {
            _Attributes = attributes;
        }
        #endregion

        #region Methods
        public RfcSearchResultEntry Transform(IContainerMetadata container)
        {
			// The `as` cast gives null when the RDN is not an IO.DistinguishedNameComponent, and
			// the RDN attribute is then left out.
			var dnRDNComponent = container.DN.RDN as IO.DistinguishedNameComponent;
            var attrs = new Rfc4511.PartialAttributeList();
            // The attribute name is the enum member name of the RDN's attribute type, and the
            // value is the RDN value. Both are checked as user attributes, so "*" includes them
            // and "+" alone does not.
            if (dnRDNComponent != null && IsSelected(Enum.GetName(typeof (IO.DNAttributeType), dnRDNComponent.AttributeType), false))
                attrs.Add(new Rfc4511.PartialAttribute(Enum.GetName(typeof (IO.DNAttributeType), dnRDNComponent.AttributeType), new Asn1OctetString(dnRDNComponent.AttributeValue)));
            if (IsSelected("objectClass", false))
                attrs.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("objectClass"), new[] { new Asn1OctetString("top"), new Asn1OctetString("container") }));
            // subschemaSubentry is operational, so a request for only "*" leaves it out, while "+"
            // or its explicit name adds it.
            if (IsSelected("subschemaSubentry", true))
                attrs.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("subschemaSubentry"), new Asn1OctetString("cn=schema")));

            // Uses the container's DN unchanged as the entry name, whatever subset of attributes
            // was selected.
            return new Rfc2251.RfcSearchResultEntry((RfcLdapDN)container.DN, attrs);    
        }

        /// <summary>
        /// An attribute is selected when named, or by the wildcard of its kind: "*" for user
        /// attributes, "+" for operational ones (RFC 4511 4.5.1.8).
        /// </summary>
        private bool IsSelected(string name, bool operational)
        {
            var choice = _Attributes.AttributeSelectionChoice;
            return _Attributes.AttributeDescriptions.Contains(name) || choice == RfcAttributeSelectionChoice.AllAttributes
                || choice == (operational ? RfcAttributeSelectionChoice.AllOperationalAttributes : RfcAttributeSelectionChoice.AllUserAttributes);
        }
        #endregion

        #region Fields
        private readonly RfcAttributeSelection _Attributes;
        #endregion
    }
}
