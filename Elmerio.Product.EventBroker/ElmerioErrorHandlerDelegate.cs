using System;
using System.ServiceModel.Channels;

namespace Elmerio.Product.EventBroker
{
    public static class ElmerioErrorHandlerDelegate
    {
        /// <summary>
        /// Signature of each entry in ElmerioErrorHandler; it replaces the outgoing fault through
        /// the ref parameter.
        /// </summary>
        public delegate void ErrorHandlerAction(Exception error, MessageVersion version, ref Message fault);
    }
}
