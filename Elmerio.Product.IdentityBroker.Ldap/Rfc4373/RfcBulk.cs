using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>The decoded value of a queued LBURP request.</summary>
    public interface IRfcBulkRequestContent
    {
        /// <summary>The sequence number within the transaction.</summary>
        int SequenceNumber { get; }
    }

    /// <summary>EndLBURPRequestValue ::= SEQUENCE { sequenceNumber INTEGER }.</summary>
    public class RfcBulkEndRequestContent : IRfcBulkRequestContent
    {
        /// <summary>Creates the value.</summary>
        public RfcBulkEndRequestContent(int sequenceNumber)
        {
            SequenceNumber = sequenceNumber;
        }

        /// <inheritdoc />
        public int SequenceNumber { get; private set; }
    }

    /// <summary>One operation of an LBURP update: SEQUENCE { updateOperation, controls [0] OPTIONAL }.</summary>
    public class RfcBulkUpdateOperation
    {
        private readonly IRfcRequest _Request;

        /// <summary>Creates the operation.</summary>
        public RfcBulkUpdateOperation(IRfcRequest request)
        {
            _Request = request;
        }

        /// <summary>The add, modify, delete or modify DN request.</summary>
        public IRfcRequest GetOperationRequest()
        {
            return _Request;
        }
    }

    /// <summary>UpdateOperationList ::= SEQUENCE OF operation.</summary>
    public class RfcBulkUpdateOperationList
    {
        private readonly IList<RfcBulkUpdateOperation> _Operations;

        /// <summary>Creates the list.</summary>
        public RfcBulkUpdateOperationList(IList<RfcBulkUpdateOperation> operations)
        {
            _Operations = operations;
        }

        /// <summary>The operations in order.</summary>
        public IEnumerable<RfcBulkUpdateOperation> GetOperations()
        {
            return _Operations;
        }
    }

    /// <summary>LBURPUpdateRequestValue ::= SEQUENCE { sequenceNumber INTEGER, updateOperationList }.</summary>
    public class RfcBulkUpdateRequestContent : IRfcBulkRequestContent
    {
        /// <summary>Creates the value.</summary>
        public RfcBulkUpdateRequestContent(int sequenceNumber, RfcBulkUpdateOperationList operationList)
        {
            SequenceNumber = sequenceNumber;
            OperationList = operationList;
        }

        /// <inheritdoc />
        public int SequenceNumber { get; private set; }

        /// <summary>The operations.</summary>
        public RfcBulkUpdateOperationList OperationList { get; private set; }
    }

    /// <summary>Reads the value of an LBURP extended request from its parts.</summary>
    internal static class RfcBulkValue
    {
        public static IList<Asn1Element> Read(Asn1Object[] extendedRequestParts)
        {
            var value = extendedRequestParts.OfType<Asn1OctetString>().FirstOrDefault(part => part.Identifier.Is(Asn1Identifier.Context, 1));
            if (value == null) throw new PoorlyConstructedLDAPMessageException("requestValue", RfcLDAPResultCode.ProtocolError);
            var decoder = new LBERDecoder();
            return decoder.DecodeAll(value.GetOctets()).Single().Children;
        }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using Rfc4373;

    /// <summary>LBURP update request (RFC 4373, 1.3.6.1.1.17.5).</summary>
    public class RfcBulkUpdateRequest : IRfcBulkUpdateRequest
    {
        private readonly RfcBulkUpdateRequestContent _Content;

        /// <summary>Decodes the request from the parts of its extended request.</summary>
        public RfcBulkUpdateRequest(Asn1Object[] extendedRequestParts)
        {
            var parts = RfcBulkValue.Read(extendedRequestParts);
            var operations = parts[1].Children
                .Select(operation => new RfcBulkUpdateOperation(RfcRequestDecoder.DecodeOperation(operation.Children[0], null)))
                .ToList();
            _Content = new RfcBulkUpdateRequestContent(parts[0].AsInt(), new RfcBulkUpdateOperationList(operations));
        }

        /// <inheritdoc />
        public RfcBulkUpdateRequestContent Content
        {
            get { return _Content; }
        }

        IRfcBulkRequestContent IQueuableBulkRequest.Content
        {
            get { return _Content; }
        }
    }

    /// <summary>LBURP end request (RFC 4373, 1.3.6.1.1.17.3).</summary>
    public class RfcBulkEndRequest : IQueuableBulkRequest
    {
        /// <summary>Decodes the request from the parts of its extended request.</summary>
        public RfcBulkEndRequest(Asn1Object[] extendedRequestParts)
        {
            Content = new RfcBulkEndRequestContent(RfcBulkValue.Read(extendedRequestParts)[0].AsInt());
        }

        /// <inheritdoc />
        public IRfcBulkRequestContent Content { get; private set; }
    }

    /// <summary>Base of the LBURP extended responses.</summary>
    public abstract class RfcBulkResponseBase : RfcExtendedResponse
    {
        /// <summary>Creates the response.</summary>
        protected RfcBulkResponseBase(RfcLdapResult result, string responseName, Asn1Sequence responseValue)
            : base(result, new RfcLdapOID(responseName), responseValue == null ? null : new Asn1OctetString(responseValue.GetEncoding(new LBEREncoder())))
        {
        }
    }

    /// <summary>StartLBURPResponse (1.3.6.1.1.17.2) with maxOperations.</summary>
    public class RfcBulkStartResponse : RfcBulkResponseBase
    {
        /// <summary>Creates a response that gives the maximum operations per update.</summary>
        public RfcBulkStartResponse(RfcLdapResult result, int maxOperations)
            : base(result, "1.3.6.1.1.17.2", new Asn1Sequence(new Asn1Object[] { new Asn1Integer(maxOperations) }))
        {
        }

        /// <summary>Creates a response without a value.</summary>
        public RfcBulkStartResponse(RfcLdapResult result)
            : base(result, "1.3.6.1.1.17.2", null)
        {
        }
    }

    /// <summary>EndLBURPResponse (1.3.6.1.1.17.4).</summary>
    public class RfcBulkEndResponse : RfcBulkResponseBase
    {
        /// <summary>Creates the response.</summary>
        public RfcBulkEndResponse(RfcLdapResult result)
            : base(result, "1.3.6.1.1.17.4", null)
        {
        }
    }

    /// <summary>LBURPUpdateResponse (1.3.6.1.1.17.6); its value lists the failed operations.</summary>
    public class RfcBulkUpdateResponse : RfcBulkResponseBase
    {
        /// <summary>Creates a response without failures.</summary>
        public RfcBulkUpdateResponse(RfcLdapResult result)
            : base(result, "1.3.6.1.1.17.6", null)
        {
        }

        /// <summary>Creates a response listing the failed operations.</summary>
        public RfcBulkUpdateResponse(RfcLdapResult result, IRfcBulkUpdateResponseOperationResultList failures)
            : base(result, "1.3.6.1.1.17.6", failures != null && failures.Count > 0 ? (Asn1Sequence)failures : null)
        {
        }
    }

    /// <summary>OperationResult ::= SEQUENCE { operationNumber INTEGER, ldapResult LDAPResult }.</summary>
    public class RfcBulkUpdateResponseOperationResult : Asn1Sequence
    {
        /// <summary>Creates the result of one operation.</summary>
        public RfcBulkUpdateResponseOperationResult(IHandleRequestCoreRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            Add(new Asn1Integer(request.BulkPosition));
            var result = new Asn1Sequence();
            result.Add(new Asn1Enumerated(request.Response.GetResultCode().IntValue()));
            result.Add(request.Response.GetMatchedDN());
            result.Add(request.Response.GetErrorMessage());
            Add(result);
        }
    }

    /// <summary>OperationResults ::= SEQUENCE OF OperationResult.</summary>
    public class RfcBulkUpdateResponseOperationResultList : Asn1Sequence, IRfcBulkUpdateResponseOperationResultList
    {
        /// <summary>Adds a result.</summary>
        public void Add(RfcBulkUpdateResponseOperationResult result)
        {
            base.Add(result);
        }
    }
}
