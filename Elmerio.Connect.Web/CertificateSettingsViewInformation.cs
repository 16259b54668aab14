namespace Elmerio.Connect.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Security.Cryptography.X509Certificates;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Displays a lists of the attributes and types available for querying the certificates.
    /// </summary>
    public class AttributesInformation
    {
        /// <summary>
        /// Gets a collection of attributes.
        /// </summary>
        public CertificateAttributePair[] Attributes
        {
            // The attribute pairs offered for a certificate query.
            get;
            set;
        }

        /// <summary>
        /// Gets the text value to use on the submission button.
        /// </summary>
        public string Text
        {
            // Label for the submit button.
            get;
            set;
        }
    }

    /// <summary>
    /// Represents the certificate view information.
    /// </summary>
    public class CertificateSettingsViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateSettingsViewInformation"/> class.
        /// </summary>
        public CertificateSettingsViewInformation()
        {
            // Created up front so the view can read AttributesInformation.Attributes without a
            // null check on its container.
            AttributesInformation = new AttributesInformation();
        }

        /// <summary>
        /// Gets or sets the store location.
        /// </summary>
        [Required]
        public StoreLocation StoreLocation
        {
            // Required does not stop an unbound enum, which keeps its default value.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the store name.
        /// </summary>
        [Required]
        public StoreName StoreName
        {
            // Required, but like StoreLocation an enum always holds some value.
            get;
            set;
        }

        /// <summary>
        /// Never null after construction unless a caller or the binder replaces it.
        /// </summary>
        public AttributesInformation AttributesInformation
        {
            get;
            set;
        }

    }
}
