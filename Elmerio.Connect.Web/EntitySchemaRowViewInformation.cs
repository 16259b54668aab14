using System;
using System.Xml.Linq;
using ZenmeDor.Collections;

namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Defines view information for an entity schema field node.
    /// </summary>
    public class EntitySchemaRowViewInformation
    {

        /// <summary>
        ///   Gets or sets the field name.
        /// </summary>
        public GroupedNameValueCollectionKey FieldName { get; set; }

        /// <summary>
        ///   Gets or sets the unique identifier.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///   Gets or sets the key property.
        /// </summary>
        public bool Key { get; set; }

        /// <summary>
        ///   Gets or sets the read only property.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        ///   Gets or sets the required property.
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        ///   Gets or sets the typename for the field.
        /// </summary>
        public string ValidatorFactoryName { get; set; }

        /// <summary>
        /// Gets or sets the extended configuration.
        /// </summary>
        public XElement ExtendedConfiguration { get; set; }


        /// <summary>
        /// Gets or sets a value that identifies the entry is fixed, i.e. contextual.
        /// </summary>
        public bool IsFixed { get; set; }
    }
}
