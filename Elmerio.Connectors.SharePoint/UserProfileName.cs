using System;
namespace Elmerio.Product.IdentityBroker
{
  using System;

  using Elmerio.Connectors;

  /// <summary>
  /// Encapsulates a user profile name.
  /// </summary>
  public class UserProfileName : IUserProfileName
  {
    private readonly INetworkIdentity _AccountName;

    private readonly string _AuthenticationSchema;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserProfileName"/> class.
    /// </summary>
    /// <param name="authenticationSchema">The authentication schema.</param>
    /// <param name="accountName">The account name.</param>
    public UserProfileName(string authenticationSchema, INetworkIdentity accountName)
    {
      // Only the account is required; the scheme may be empty or null.
      if (accountName == null) throw new ArgumentNullException("accountName");

      _AuthenticationSchema = authenticationSchema;
      _AccountName = accountName;
    }

    #region IUserProfileName Members

    /// <summary>
    /// Gets the authentication schema.
    /// </summary>
    public string AuthenticationSchema
    {
      get { return _AuthenticationSchema; }
    }

    /// <summary>
    /// Gets the account name.
    /// </summary>
    public INetworkIdentity AccountName
    {
      get { return _AccountName; }
    }

    #endregion IUserProfileName Members
  }
}
