namespace ZenmeDor.Communicator
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Security.Cryptography.X509Certificates;
    using ZenmeDor.Web;

    /// <summary>Settings of an HTTP communicator, as edited in the studio.</summary>
    public class HttpCommunicatorViewInformation
    {
    }
}
