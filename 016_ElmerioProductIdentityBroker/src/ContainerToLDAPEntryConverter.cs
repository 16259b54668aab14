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
    /// <summary>
    /// Presents a storage container as a directory entry with the object classes top and container.
    /// </summary>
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
        /// <summary>
        /// The RDN attribute is added only when the RDN is a DistinguishedNameComponent. Its name
        /// comes from the DNAttributeType enum member name, so an undefined enum value gives a null
        /// name.
        /// </summary>
        public RfcSearchResultEntry Transform(IContainerMetadata container)
        {
			var dnRDNComponent = container.DN.RDN as IO.DistinguishedNameComponent;
            var attrs = new Rfc4511.PartialAttributeList();
            if (dnRDNComponent != null)
                attrs.Add(new Rfc4511.PartialAttribute(Enum.GetName(typeof (IO.DNAttributeType), dnRDNComponent.AttributeType), new Asn1OctetString(dnRDNComponent.AttributeValue)));
            attrs.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("objectClass"), new[] { new Asn1OctetString("top"), new Asn1OctetString("container") }));
            attrs.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("subschemaSubentry"), new Asn1OctetString("cn=schema")));

            // The selection passed to the constructor is not consulted here, so every entry
            // carries the same fixed attributes.
            return new Rfc2251.RfcSearchResultEntry((RfcLdapDN)container.DN, attrs);    
        }
        #endregion

        #region Fields
        private readonly RfcAttributeSelection _Attributes;
        #endregion
    }
}
