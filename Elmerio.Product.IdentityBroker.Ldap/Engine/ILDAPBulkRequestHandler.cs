using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A handler that can also run as one operation of a bulk update.</summary>
    public interface ILDAPBulkRequestHandler : ILDAPRequestHandler
    {
        /// <summary>Checks the DN and adapter; gives the DN of an add.</summary>
        IDistinguishedName FirstPassValidation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);

        /// <summary>Checks the entries the operation needs.</summary>
        void SecondPassValidation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, bool isPrepop = false);

        /// <summary>Builds the entity the operation saves.</summary>
        void ApplyTransformation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);
    }
}
