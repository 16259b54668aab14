namespace Elmerio.Product.IdentityBroker
{
  using System;
  using Elmerio.Connectors;
  using ZenmeDor;

  /// <summary>
  ///  The <see cref="UserProfileNameToStringAdapter"/> converts an instance of a <see cref="IUserProfileName"/> into a <see cref="String"/>.
  /// </summary>
  public class UserProfileNameToStringAdapter : IValueAdapter<String, IUserProfileName>
  {

    #region IValueAdapter<String,IUserProfileName> Members

    /// <summary>
    ///  Converts a <see cref="IUserProfileName"/> into a <see cref="String"/>.
    /// </summary>
    /// <param name="sourceValue"> The value to be converted.&#160;</param>
    /// <returns> The resultant <see cref="String"/>.&#160;</returns>
    public String Transform(IUserProfileName sourceValue)
    {
      // A null profile name is rejected outright, so callers never receive an empty or placeholder
      // string for a missing name.
      if (sourceValue == null) throw new ArgumentNullException("sourceValue");
      // Both null and empty schemes fall back to the bare account name; otherwise the scheme
      // prefixes it with a colon, so scheme "windows" and account "bob" give "windows:bob".
      String result = String.IsNullOrEmpty(sourceValue.AuthenticationSchema) ? sourceValue.AccountName.ToString() : String.Format("{0}:{1}", sourceValue.AuthenticationSchema, sourceValue.AccountName);
      return result;
    }

    #endregion
  }
}
