namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Where the service finds its certificate: the store and the attributes that select it (API data contract).
    /// </summary>
    public class CertificateRemotingConfiguration
    {
        /// <summary>
        /// Gets or sets the store location.
        /// </summary>
        public StoreLocation StoreLocation { get; set; }

        /// <summary>
        /// Gets or sets the store name.
        /// </summary>
        public StoreName StoreName { get; set; }

        /// <summary>
        /// Gets or sets the attributes the certificate is found by.
        /// </summary>
        public IEnumerable<CertificateAttributePair> Attributes { get; set; }
    }

    /// <summary>
    /// One attribute a certificate is found by, with the value it must have.
    /// </summary>
    public class CertificateAttributePair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateAttributePair"/> class (deserialization).
        /// </summary>
        public CertificateAttributePair()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateAttributePair"/> class.
        /// </summary>
        public CertificateAttributePair(CertificateFindType key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the attribute.
        /// </summary>
        public CertificateFindType Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value { get; set; }
    }
    /// <summary>
    /// The certificate attributes a certificate can be found by (the <see cref="X509FindType"/> criteria).
    /// </summary>
    public enum CertificateFindType
    {
        /// <summary>Finds by Thumbprint (<see cref="X509FindType.FindByThumbprint"/>).</summary>
        Thumbprint = X509FindType.FindByThumbprint,
        /// <summary>Finds by SubjectName (<see cref="X509FindType.FindBySubjectName"/>).</summary>
        SubjectName = X509FindType.FindBySubjectName,
        /// <summary>Finds by SubjectDistinguishedName (<see cref="X509FindType.FindBySubjectDistinguishedName"/>).</summary>
        SubjectDistinguishedName = X509FindType.FindBySubjectDistinguishedName,
        /// <summary>Finds by IssuerName (<see cref="X509FindType.FindByIssuerName"/>).</summary>
        IssuerName = X509FindType.FindByIssuerName,
        /// <summary>Finds by IssuerDistinguishedName (<see cref="X509FindType.FindByIssuerDistinguishedName"/>).</summary>
        IssuerDistinguishedName = X509FindType.FindByIssuerDistinguishedName,
        /// <summary>Finds by SerialNumber (<see cref="X509FindType.FindBySerialNumber"/>).</summary>
        SerialNumber = X509FindType.FindBySerialNumber,
        /// <summary>Finds by TimeValid (<see cref="X509FindType.FindByTimeValid"/>).</summary>
        TimeValid = X509FindType.FindByTimeValid,
        /// <summary>Finds by TimeNotYetValid (<see cref="X509FindType.FindByTimeNotYetValid"/>).</summary>
        TimeNotYetValid = X509FindType.FindByTimeNotYetValid,
        /// <summary>Finds by TimeExpired (<see cref="X509FindType.FindByTimeExpired"/>).</summary>
        TimeExpired = X509FindType.FindByTimeExpired,
        /// <summary>Finds by TemplateName (<see cref="X509FindType.FindByTemplateName"/>).</summary>
        TemplateName = X509FindType.FindByTemplateName,
        /// <summary>Finds by ApplicationPolicy (<see cref="X509FindType.FindByApplicationPolicy"/>).</summary>
        ApplicationPolicy = X509FindType.FindByApplicationPolicy,
        /// <summary>Finds by CertificatePolicy (<see cref="X509FindType.FindByCertificatePolicy"/>).</summary>
        CertificatePolicy = X509FindType.FindByCertificatePolicy,
        /// <summary>Finds by Extension (<see cref="X509FindType.FindByExtension"/>).</summary>
        Extension = X509FindType.FindByExtension,
        /// <summary>Finds by KeyUsage (<see cref="X509FindType.FindByKeyUsage"/>).</summary>
        KeyUsage = X509FindType.FindByKeyUsage,
        /// <summary>Finds by SubjectKeyIdentifier (<see cref="X509FindType.FindBySubjectKeyIdentifier"/>).</summary>
        SubjectKeyIdentifier = X509FindType.FindBySubjectKeyIdentifier
    }
}
