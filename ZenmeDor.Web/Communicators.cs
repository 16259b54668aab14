namespace ZenmeDor.Web
{
    /// <summary>Settings of a plain network communicator, as edited in the studio.</summary>
    public class NetCommunicatorViewInformation
    {
    }

    /// <summary>Settings of an HTTP communicator, as edited in the studio.</summary>
    public class HttpCommunicatorViewInformation
    {
    }

    /// <summary>Credentials of a communicator, as edited in the studio.</summary>
    public class CredentialsCommunicatorViewInformation
    {
    }

    /// <summary>Proxy settings of a communicator, as edited in the studio.</summary>
    public class ProxyCommunicatorViewInformation
    {
    }

    /// <summary>Settings of a WCF communicator, as edited in the studio.</summary>
    public class WcfCommunicatorViewInformation
    {
    }
}
