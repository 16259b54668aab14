namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Where and as whom a web service (SOAP) communicator connects.
    /// </summary>
    public interface IWebServiceCommunicatorInformation : INetCommunicatorInformation
    {
        /// <summary>Gets how the proxy is used.</summary>
        ProxyOptions ProxyOptions { get; }

        /// <summary>Gets which credentials are given to the proxy.</summary>
        CredentialsOptions ProxyCredentialsOptions { get; }
    }
}
