/*
 * Holds the fields an adapter edit form binds to. Data annotations reject a missing display name,
 * container name or object class, using messages from AdapterResources. The remoting adapter
 * copies the identifier, names, group ids, object class, base connector, template and enabled flag
 * into an AdapterRemotingConfiguration. It throws when BaseConnectorId has no value, so that field
 * must be set before the model is transformed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterViewInformation
    {
        /// <summary>
        /// A new model gets a fresh Guid, so an unsaved adapter already has a distinct identifier
        /// until binding overwrites it.
        /// </summary>
        public AdapterViewInformation()
        {
            AdapterId = Guid.NewGuid();
        }

        [Required(ErrorMessageResourceType = typeof(AdapterResources), ErrorMessageResourceName = "AdapterRequiresDisplayNameValidationText")]
        public string AdapterName { get; set; }

        [Required(ErrorMessageResourceType = typeof(AdapterResources), ErrorMessageResourceName = "AdapterRequiresContainerNameValidationText")]
        public string ContainerName { get; set; }

        public string AdapterComment { get; set; }

        [Required]
        public Guid AdapterId { get; set; }

        public bool EditMode { get; set; }

        public bool Enabled { get; set; }

        public bool Inhibited { get; set; }

        public Guid? BaseConnectorId { get; set; }

        public IEntitySchemaConfiguration Schema { get; set; }

        public IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> SchemaTypes { get; set; }

        public string Template { get; set; }

        public string BaseConnectorName { get; set; }
        
        public bool BaseConnectorEnabled { get; set; }

        public IDictionary<Guid, string> Connectors { get; set; }

        public Guid[] GroupIds { get; set; }

        [Required(ErrorMessageResourceType = typeof(AdapterResources), ErrorMessageResourceName = "AdapterRequiresObjectClassValidationText")]
        public string ObjectClass { get; set; }
    }
}
