using System;

namespace Elmerio.Product.IdentityBroker {

  /// <summary>
  /// The StartTLS extended request is used to start a secure connection.
  /// </summary>
  public class StartTLSRequest : ExtendedRequest {

    /// <summary>
    /// Constructs a new instance of this class.
    /// </summary>
    public StartTLSRequest()
      : base(LdapResources.StartTLSRequestRequestNameOID, new byte[0]) {
    }

    /// <summary>
    /// The name of the object type which is being represented.
    /// </summary>
    public override string ObjectTypeName {
      // The name comes from LdapResources, so it can change with the current culture.
      get {
        return LdapResources.StartTLSRequestObjectTypeName;
      }
    }

    /// <summary>
    /// Returns a string that represents this instance of this class.
    /// </summary>
    /// <returns>
    /// A string that represents this instance of this class.
    /// </returns>
    public override string ToString() {
      // The text shows the tag value and the resource-supplied type name separated by one space,
      // with no request name or payload.
      return String.Format(
        "{0} {1}",
        Tag,
        ObjectTypeName
      );
    }
  }
}
