namespace Elmerio.Communicators
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// The settings of a MOSS 2007 user profile connector.
    /// </summary>
    public interface IMoss2007UserProfileConnectorInformation
    {
        /// <summary>Gets which communicator the connector uses.</summary>
        Moss2007CommunicatorType CommunicatorType { get; }
    }
}
