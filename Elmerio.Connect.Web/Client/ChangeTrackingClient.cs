/*
 * Wraps two change-tracking operations as typed async calls. Each comes as a pair of overloads:
 * the shorter one passes CancellationToken.None to the longer one. The longer one packs its
 * arguments into a fresh name-to-value dictionary. It hands that dictionary, the operation name
 * and the expected result type to the shared InvokeAsync of ApiClientBase. The constructor fixes
 * the controller segment "ChangeTracking", and no state is kept beyond what the base class holds.
 */
namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using ZenmeDor;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "ChangeTracking" operations: each operation is a POST to
    /// <c>{apiAddress}/api/ChangeTracking/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class ChangeTrackingClient : ApiClientBase, IChangeTrackingClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeTrackingClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public ChangeTrackingClient(string baseUrl)
            : base(baseUrl, "ChangeTracking")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord> GetOriginRecordsAsync(System.Guid entityId, System.Guid partitionId, IEnumerable<string> field)
        {
            // The full overload's task is returned directly. This method is not async, so no extra
            // await or state machine wraps it.
            return GetOriginRecordsAsync(entityId, partitionId, field, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord> GetOriginRecordsAsync(System.Guid entityId, System.Guid partitionId, IEnumerable<string> field, System.Threading.CancellationToken cancellationToken)
        {
            // The keys are string literals, so renaming a C# parameter leaves the request
            // unchanged, while editing a key string changes it. field is stored as the sequence
            // given, and the reply is read as EntityValueOriginRemotingRecord.
            return InvokeAsync<Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord>("GetOriginRecords", new System.Collections.Generic.Dictionary<string, object> { { "entityId", entityId }, { "partitionId", partitionId }, { "field", field } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingPlugInEntityDisplayInformation> GetPlugInEntityDisplayInformationAsync(System.Guid entityId, System.Guid partitionId)
        {
            return GetPlugInEntityDisplayInformationAsync(entityId, partitionId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingPlugInEntityDisplayInformation> GetPlugInEntityDisplayInformationAsync(System.Guid entityId, System.Guid partitionId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same entityId and partitionId keys as GetOriginRecords, without field, and
            // reads the reply as RemotingPlugInEntityDisplayInformation.
            return InvokeAsync<Elmerio.Product.IdentityBroker.RemotingPlugInEntityDisplayInformation>("GetPlugInEntityDisplayInformation", new System.Collections.Generic.Dictionary<string, object> { { "entityId", entityId }, { "partitionId", partitionId } }, cancellationToken);
        }
    }
}
