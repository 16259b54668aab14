/*
 * Holds the web service connection settings for a SharePoint 2007 agent and builds communicators
 * from them. Each communicator property creates a new instance on every read from the current
 * CommunicatorInformation, so changing that property affects only later reads. Only the list
 * communicator also receives the notification service and the timeout settings. Equality compares
 * connection settings rather than object identity.
 */
using System;
using Elmerio.Communicators;
using ZenmeDor.Communicator;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class Moss2007Agent : IAgent, IEquatable<IAgent>
    {

        /// <summary>
        /// Passed on only to list communicators.
        /// </summary>
        private readonly INotificationMessageService _MessageService;

        public Moss2007Agent(INotificationMessageService messageService, IWebServiceCommunicatorInformation communicatorInformation)
        {
            _MessageService = messageService;
            CommunicatorInformation = communicatorInformation;
        }

        public IWebServiceCommunicatorInformation CommunicatorInformation { get; set; }

        #region IAgent Members

        /// <summary>
        /// Equal when URI, credential options, proxy options and proxy credential options match and
        /// both hold the same custom credentials object, compared by reference and not by content;
        /// a null or non-Moss2007Agent argument gives false through the as cast.
        /// </summary>
        public bool Equals(IAgent other)
        {
            var otherAgent = other as Moss2007Agent;
            if (otherAgent == null)
                return false;
            return otherAgent.CommunicatorInformation.Uri == CommunicatorInformation.Uri
                && otherAgent.CommunicatorInformation.CredentialsOptions == CommunicatorInformation.CredentialsOptions
                && (object)otherAgent.CommunicatorInformation.CustomCredentials == (object)CommunicatorInformation.CustomCredentials
                && otherAgent.CommunicatorInformation.ProxyOptions == CommunicatorInformation.ProxyOptions
                && otherAgent.CommunicatorInformation.ProxyCredentialsOptions == CommunicatorInformation.ProxyCredentialsOptions;
        }

        /// <summary>
        /// Empty body, so calling it contacts no server and reports no connection problem.
        /// </summary>
        public void TestConnection()
        {
        }

        #endregion

        /// <summary>
        /// A new communicator is built on every get, so a caller making several calls should keep
        /// the returned instance.
        /// </summary>
        public Moss2007ListWebServiceCommunicator ListCommunicator
        {
            get { return new Moss2007ListWebServiceCommunicator(CommunicatorInformation.Uri, CommunicatorInformation.CustomCredentials, CommunicatorInformation.UseDefaultTimeout, CommunicatorInformation.Timeout, _MessageService); }
        }

        public Moss2007UserProfileWebServiceCommunicator UserProfileCommunicator
        {
            get { return new Moss2007UserProfileWebServiceCommunicator(CommunicatorInformation.Uri, CommunicatorInformation.CustomCredentials); }
        }

        public Moss2007UserProfileBulkTransferWebServiceCommunicator UserProfileBulkTransferCommunicator
        {
            get { return new Moss2007UserProfileBulkTransferWebServiceCommunicator(CommunicatorInformation.Uri, CommunicatorInformation.CustomCredentials); }
        }
    }
}
