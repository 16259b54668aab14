namespace ZenmeDor.Api
{
    /// <summary>
    /// How the clients of a gateway authenticate.
    /// </summary>
    public enum ElmerioAuthenticationType
    {
        /// <summary>No authentication.</summary>
        None,

        /// <summary>Tokens of a federation service (tenant and audience).</summary>
        ADFS
    }
}
