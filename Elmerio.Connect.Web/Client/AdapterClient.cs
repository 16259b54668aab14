/*
 * Exposes the Adapter operations of the Identity Broker API as typed async methods. Each method
 * only packs its arguments into a new string-keyed dictionary and passes them, with a literal
 * operation name, to the inherited InvokeAsync; nothing is checked or changed on the way. Every
 * operation has two overloads: the short one forwards with CancellationToken.None and the long one
 * makes the call. Operations with a reply use InvokeAsync<T>, whose type argument fixes the type
 * the reply is read as. Operations without a reply use the non-generic InvokeAsync. Transformation
 * operations come in Add, Update and Get families, one per transformation kind, and these families
 * share argument shapes.
 */
namespace Elmerio.Connect.Web.Client
{
    using Elmerio.Product.IdentityBroker;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using ZenmeDor.Api;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Adapter" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Adapter/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class AdapterClient : ApiClientBase, IAdapterClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public AdapterClient(string baseUrl)
            : base(baseUrl, "Adapter")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, BusinessDayOffsetTransformationApiInformation transformationInformation)
        {
            // CancellationToken.None means a caller of this overload can't cancel the request.
            // Every short overload below forwards the same way, so changing the default
            // cancellation means editing each one.
            return AddBusinessDayOffsetTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, BusinessDayOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The operation name is a literal, not taken from the method name, so renaming the
            // method leaves the request unchanged and a typo only shows when the call is made. The
            // keys are also literals and must match the argument names the service expects,
            // whatever the C# parameters are called. The transformation the new one follows goes
            // under "previousTransformation", and the reply is read as a single Guid.
            return InvokeAsync<System.Guid>("AddBusinessDayOffsetTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddConstantTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, ConstantTransformationApiInformation transformationInformation)
        {
            // Short overload: no cancellation, and all three data arguments pass through
            // untouched.
            return AddConstantTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddConstantTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, ConstantTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The body has the same three keys as every other Add operation. Only the operation
            // name and the static type of transformationInformation differ, so the kind of
            // transformation is told apart by the name string and by the shape of the information
            // object.
            return InvokeAsync<System.Guid>("AddConstantTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddCopyTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, CopyTransformationApiInformation transformationInformation)
        {
            // Short overload: forwards with no cancellation and no change to the arguments.
            return AddCopyTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddCopyTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, CopyTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // A null transformationInformation isn't rejected here. It goes into the dictionary as
            // it is, and what happens next depends on InvokeAsync and the service.
            return InvokeAsync<System.Guid>("AddCopyTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, DistinguishedNameConverterTransformationApiInformation transformationInformation)
        {
            // Forwards with CancellationToken.None; the Guid and information arguments reach the
            // long overload unchanged.
            return AddDistinguishedNameConverterTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, DistinguishedNameConverterTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Guid is a value type, so an unset id arrives as Guid.Empty rather than null. This
            // method sends Guid.Empty like any other id, with no special handling.
            return InvokeAsync<System.Guid>("AddDistinguishedNameConverterTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation)
        {
            // Short overload of the foreign variant; it forwards to the long overload with no
            // cancellation.
            return AddForeignMultivalueGroupTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Takes the same MultivalueGroupTransformationApiInformation type as
            // AddMultivalueGroupTransformationAsync. Only the literal
            // "AddForeignMultivalueGroupTransformation" tells the two requests apart, so swapping
            // the two strings would add the other kind with no compile error.
            return InvokeAsync<System.Guid>("AddForeignMultivalueGroupTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, GroupTransformationApiInformation transformationInformation)
        {
            // Forwards with no cancellation; the caller gets back the same task the long overload
            // returns.
            return AddGroupTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, GroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The method isn't async and returns InvokeAsync's task directly. An exception
            // InvokeAsync throws before it returns a task reaches the caller at the call itself,
            // not when the task is awaited.
            return InvokeAsync<System.Guid>("AddGroupTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddIsOperativeTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, IsOperativeTransformationApiInformation transformationInformation)
        {
            // Short overload; no cancellation token is passed on.
            return AddIsOperativeTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddIsOperativeTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, IsOperativeTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // A new dictionary is built on every call, so concurrent calls never share or
            // overwrite each other's arguments.
            return InvokeAsync<System.Guid>("AddIsOperativeTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddJoinTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, JoinTransformationApiInformation transformationInformation)
        {
            // Forwards to the cancellable overload with CancellationToken.None.
            return AddJoinTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddJoinTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, JoinTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The collection initializer adds the keys one by one. If two entries ever had the
            // same key, Dictionary.Add would throw ArgumentException at this line, before any
            // request is made.
            return InvokeAsync<System.Guid>("AddJoinTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MergeCollectionsTransformationApiInformation transformationInformation)
        {
            // Short overload; arguments unchanged, no cancellation.
            return AddMergeCollectionsTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MergeCollectionsTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The Guid values are boxed into the object-typed dictionary values; their type is
            // kept, so they are sent as Guids, not strings.
            return InvokeAsync<System.Guid>("AddMergeCollectionsTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation)
        {
            // Forwards with CancellationToken.None.
            return AddMultivalueGroupTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Non-foreign counterpart of AddForeignMultivalueGroupTransformationAsync. It sends
            // the same three keys and the same information type, and differs only in the operation
            // name.
            return InvokeAsync<System.Guid>("AddMultivalueGroupTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddPowerShellTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, PowerShellTransformationApiInformation transformationInformation)
        {
            // Short overload; no cancellation.
            return AddPowerShellTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddPowerShellTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, PowerShellTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Same argument shape as the other Add operations; the information object is put in
            // the body as given and nothing about it is checked here.
            return InvokeAsync<System.Guid>("AddPowerShellTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddRenameTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, RenameTransformationApiInformation transformationInformation)
        {
            // Forwards with CancellationToken.None.
            return AddRenameTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddRenameTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, RenameTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The previousTransformation Guid is sent as it is. Whether it must name a
            // transformation that already belongs to adapterId isn't checked here.
            return InvokeAsync<System.Guid>("AddRenameTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetTransformationApiInformation transformationInformation)
        {
            // Short overload; forwards without cancellation.
            return AddTimeOffsetTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read through InvokeAsync<System.Guid>, so the task result is exactly
            // the Guid InvokeAsync returns, with no further handling here.
            return InvokeAsync<System.Guid>("AddTimeOffsetTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetFlagTransformationApiInformation transformationInformation)
        {
            // Forwards to the cancellable overload with CancellationToken.None.
            return AddTimeOffsetFlagTransformationAsync(adapterId, previousTransformation, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetFlagTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Last of the Add transformation operations. Each one sends the keys adapterId,
            // previousTransformation and transformationInformation, in that order.
            return InvokeAsync<System.Guid>("AddTimeOffsetFlagTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "previousTransformation", previousTransformation }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, BusinessDayOffsetTransformationApiInformation transformationInformation)
        {
            // Short overload; no cancellation, arguments unchanged.
            return UpdateBusinessDayOffsetTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, BusinessDayOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Unlike the Add operations, the second id goes under "transformationId", naming the
            // transformation to change rather than the one to follow. The non-generic InvokeAsync
            // is used, so the task carries no result.
            return InvokeAsync("UpdateBusinessDayOffsetTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateConstantTransformationAsync(System.Guid adapterId, System.Guid transformationId, ConstantTransformationApiInformation transformationInformation)
        {
            // Forwards with CancellationToken.None.
            return UpdateConstantTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateConstantTransformationAsync(System.Guid adapterId, System.Guid transformationId, ConstantTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Takes the same ConstantTransformationApiInformation type that
            // GetConstantTransformationConfigurationAsync returns, so a value read there can be
            // changed and sent back here.
            return InvokeAsync("UpdateConstantTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateCopyTransformationAsync(System.Guid adapterId, System.Guid transformationId, CopyTransformationApiInformation transformationInformation)
        {
            // Short overload; no cancellation.
            return UpdateCopyTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateCopyTransformationAsync(System.Guid adapterId, System.Guid transformationId, CopyTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Same three keys as every Update operation; only the operation name and the
            // information type differ from its neighbours.
            return InvokeAsync("UpdateCopyTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid transformationId, DistinguishedNameConverterTransformationApiInformation transformationInformation)
        {
            // Forwards with no cancellation token.
            return UpdateDistinguishedNameConverterTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid transformationId, DistinguishedNameConverterTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Nothing here checks that transformationId names a distinguished-name converter
            // transformation. The id and the object are sent as given.
            return InvokeAsync("UpdateDistinguishedNameConverterTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation)
        {
            // Short overload of the foreign Update; forwards with CancellationToken.None.
            return UpdateForeignMultivalueGroupTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Like its Add counterpart, it shares MultivalueGroupTransformationApiInformation with
            // the non-foreign operation, and only the literal
            // "UpdateForeignMultivalueGroupTransformation" decides which one the service runs.
            return InvokeAsync("UpdateForeignMultivalueGroupTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, GroupTransformationApiInformation transformationInformation)
        {
            // Forwards without cancellation.
            return UpdateGroupTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, GroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Returns the task from InvokeAsync directly without awaiting it; awaiting that task
            // is what shows whether the update succeeded.
            return InvokeAsync("UpdateGroupTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateIsOperativeTransformationAsync(System.Guid adapterId, System.Guid transformationId, IsOperativeTransformationApiInformation transformationInformation)
        {
            // Short overload; no cancellation token.
            return UpdateIsOperativeTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateIsOperativeTransformationAsync(System.Guid adapterId, System.Guid transformationId, IsOperativeTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Pairs with GetIsOperativeTransformationConfigurationAsync, which returns the same
            // IsOperativeTransformationApiInformation type.
            return InvokeAsync("UpdateIsOperativeTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateJoinTransformationAsync(System.Guid adapterId, System.Guid transformationId, JoinTransformationApiInformation transformationInformation)
        {
            // Forwards with CancellationToken.None.
            return UpdateJoinTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateJoinTransformationAsync(System.Guid adapterId, System.Guid transformationId, JoinTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The adapterId, transformationId and transformationInformation entries go into the
            // body by these literal keys. Renaming a C# parameter doesn't change them.
            return InvokeAsync("UpdateJoinTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid transformationId, MergeCollectionsTransformationApiInformation transformationInformation)
        {
            // Short overload; no cancellation.
            return UpdateMergeCollectionsTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid transformationId, MergeCollectionsTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape as the other Update operations; the
            // MergeCollectionsTransformationApiInformation object is placed in the dictionary as
            // it is, with no copy or check.
            return InvokeAsync("UpdateMergeCollectionsTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation)
        {
            // Forwards with no cancellation token.
            return UpdateMultivalueGroupTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Non-foreign Update for multivalue groups. Its body is the same as
            // UpdateForeignMultivalueGroupTransformation's apart from the operation name.
            return InvokeAsync("UpdateMultivalueGroupTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdatePowerShellTransformationAsync(System.Guid adapterId, System.Guid transformationId, PowerShellTransformationApiInformation transformationInformation)
        {
            // Short overload; CancellationToken.None is passed on.
            return UpdatePowerShellTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdatePowerShellTransformationAsync(System.Guid adapterId, System.Guid transformationId, PowerShellTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The information object goes in the body as it is, with no check before sending.
            return InvokeAsync("UpdatePowerShellTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateRenameTransformationAsync(System.Guid adapterId, System.Guid transformationId, RenameTransformationApiInformation transformationInformation)
        {
            // Forwards without cancellation.
            return UpdateRenameTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateRenameTransformationAsync(System.Guid adapterId, System.Guid transformationId, RenameTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Pairs with GetRenameTransformationConfigurationAsync, which returns the same
            // RenameTransformationApiInformation type, so the settings can be read, changed and
            // sent back.
            return InvokeAsync("UpdateRenameTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetTransformationApiInformation transformationInformation)
        {
            // Short overload; forwards with CancellationToken.None.
            return UpdateTimeOffsetTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Same three keys as every Update operation; a null information object is sent as null
            // rather than rejected here.
            return InvokeAsync("UpdateTimeOffsetTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetFlagTransformationApiInformation transformationInformation)
        {
            // Forwards with no cancellation.
            return UpdateTimeOffsetFlagTransformationAsync(adapterId, transformationId, transformationInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetFlagTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Last of the Update transformation operations. Each one sends the keys adapterId,
            // transformationId and transformationInformation, and none returns a value.
            return InvokeAsync("UpdateTimeOffsetFlagTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId }, { "transformationInformation", transformationInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<BusinessDayOffsetTransformationApiInformation> GetBusinessDayOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; no cancellation.
            return GetBusinessDayOffsetTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<BusinessDayOffsetTransformationApiInformation> GetBusinessDayOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Get operations send only the two ids and no information object. The type argument
            // decides what the reply is read as, and it is the same type the matching Add and
            // Update operations take.
            return InvokeAsync<BusinessDayOffsetTransformationApiInformation>("GetBusinessDayOffsetTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ConstantTransformationApiInformation> GetConstantTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards with CancellationToken.None.
            return GetConstantTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ConstantTransformationApiInformation> GetConstantTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as ConstantTransformationApiInformation, the same type
            // UpdateConstantTransformationAsync takes, so this result can be passed straight back
            // there.
            return InvokeAsync<ConstantTransformationApiInformation>("GetConstantTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<CopyTransformationApiInformation> GetCopyTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; no cancellation.
            return GetCopyTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<CopyTransformationApiInformation> GetCopyTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Nothing here checks that transformationId names a copy transformation. The reply is
            // simply read as CopyTransformationApiInformation.
            return InvokeAsync<CopyTransformationApiInformation>("GetCopyTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<DistinguishedNameConverterTransformationApiInformation> GetDistinguishedNameConverterTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards with CancellationToken.None.
            return GetDistinguishedNameConverterTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<DistinguishedNameConverterTransformationApiInformation> GetDistinguishedNameConverterTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Same two keys, adapterId and transformationId, as every Get...Configuration
            // operation; only the operation name and the reply type differ.
            return InvokeAsync<DistinguishedNameConverterTransformationApiInformation>("GetDistinguishedNameConverterTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetForeignMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload of the foreign Get; no cancellation.
            return GetForeignMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetForeignMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as MultivalueGroupTransformationApiInformation, the same type as
            // the non-foreign Get, so the result type alone doesn't show which of the two kinds
            // was read.
            return InvokeAsync<MultivalueGroupTransformationApiInformation>("GetForeignMultivalueGroupTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<GroupTransformationApiInformation> GetGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards without cancellation.
            return GetGroupTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<GroupTransformationApiInformation> GetGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Pairs with UpdateGroupTransformationAsync, which takes the
            // GroupTransformationApiInformation this returns.
            return InvokeAsync<GroupTransformationApiInformation>("GetGroupTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<IsOperativeTransformationApiInformation> GetIsOperativeTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; CancellationToken.None.
            return GetIsOperativeTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<IsOperativeTransformationApiInformation> GetIsOperativeTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as IsOperativeTransformationApiInformation, the type
            // UpdateIsOperativeTransformationAsync takes back.
            return InvokeAsync<IsOperativeTransformationApiInformation>("GetIsOperativeTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<JoinTransformationApiInformation> GetJoinTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards with no cancellation token.
            return GetJoinTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<JoinTransformationApiInformation> GetJoinTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // The body holds only the two ids; the reply is read as
            // JoinTransformationApiInformation.
            return InvokeAsync<JoinTransformationApiInformation>("GetJoinTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<MergeCollectionsTransformationApiInformation> GetMergeCollectionsTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; no cancellation.
            return GetMergeCollectionsTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<MergeCollectionsTransformationApiInformation> GetMergeCollectionsTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Same two-key body as every Get...Configuration operation; the reply type matches the
            // one the Add and Update merge operations take.
            return InvokeAsync<MergeCollectionsTransformationApiInformation>("GetMergeCollectionsTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards with CancellationToken.None.
            return GetMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Non-foreign Get for multivalue groups; the reply is read as the same type as the
            // foreign Get's.
            return InvokeAsync<MultivalueGroupTransformationApiInformation>("GetMultivalueGroupTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<PowerShellTransformationApiInformation> GetPowerShellTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; forwards without cancellation.
            return GetPowerShellTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<PowerShellTransformationApiInformation> GetPowerShellTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as PowerShellTransformationApiInformation. This client passes it
            // on and doesn't look inside it.
            return InvokeAsync<PowerShellTransformationApiInformation>("GetPowerShellTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<RenameTransformationApiInformation> GetRenameTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards with CancellationToken.None.
            return GetRenameTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<RenameTransformationApiInformation> GetRenameTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Pairs with UpdateRenameTransformationAsync; both use
            // RenameTransformationApiInformation.
            return InvokeAsync<RenameTransformationApiInformation>("GetRenameTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<TimeOffsetTransformationApiInformation> GetTimeOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; no cancellation.
            return GetTimeOffsetTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<TimeOffsetTransformationApiInformation> GetTimeOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as TimeOffsetTransformationApiInformation, a separate type from
            // the flag variant below, though the two names differ only by "Flag".
            return InvokeAsync<TimeOffsetTransformationApiInformation>("GetTimeOffsetTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<TimeOffsetFlagTransformationApiInformation> GetTimeOffsetFlagTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards without cancellation.
            return GetTimeOffsetFlagTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<TimeOffsetFlagTransformationApiInformation> GetTimeOffsetFlagTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Last of the typed Get...Configuration operations; the reply is read as
            // TimeOffsetFlagTransformationApiInformation.
            return InvokeAsync<TimeOffsetFlagTransformationApiInformation>("GetTimeOffsetFlagTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<AdapterEngineLdapSettings> GetAdapterEngineLdapSettingsAsync()
        {
            // Short overload of a call with no arguments; passes only CancellationToken.None.
            return GetAdapterEngineLdapSettingsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<AdapterEngineLdapSettings> GetAdapterEngineLdapSettingsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // With no arguments, an empty dictionary is passed rather than null, so InvokeAsync
            // always receives a dictionary it can enumerate.
            return InvokeAsync<AdapterEngineLdapSettings>("GetAdapterEngineLdapSettings", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetAdapterEngineLdapSettingsAsync(AdapterEngineLdapSettings settings)
        {
            // Forwards with CancellationToken.None.
            return SetAdapterEngineLdapSettingsAsync(settings, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetAdapterEngineLdapSettingsAsync(AdapterEngineLdapSettings settings, System.Threading.CancellationToken cancellationToken)
        {
            // Takes the AdapterEngineLdapSettings type that GetAdapterEngineLdapSettingsAsync
            // returns, so the settings can be read, changed and written back. The object is sent
            // under the single key "settings".
            return InvokeAsync("SetAdapterEngineLdapSettings", new System.Collections.Generic.Dictionary<string, object> { { "settings", settings } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<System.Guid>> GetAllAdapterIdsAsync()
        {
            // Short overload; no arguments and no cancellation.
            return GetAllAdapterIdsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<System.Guid>> GetAllAdapterIdsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Empty argument set; the reply is read as an ObservableCollection of Guids, not a
            // list or an array.
            return InvokeAsync<ObservableCollection<System.Guid>>("GetAllAdapterIds", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> AvailableAdapterPreparationComponentsAsync()
        {
            // Short overload; forwards without cancellation.
            return AvailableAdapterPreparationComponentsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> AvailableAdapterPreparationComponentsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Unlike most read operations, the method and operation names have no "Get" prefix.
            // The literal "AvailableAdapterPreparationComponents" must match the service exactly.
            return InvokeAsync<ObservableCollection<string>>("AvailableAdapterPreparationComponents", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveAdapterAsync(System.Guid id)
        {
            // Forwards with CancellationToken.None.
            return RemoveAdapterAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveAdapterAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The adapter id goes under the key "id", not "adapterId" as in most operations here,
            // so the two spellings aren't interchangeable.
            return InvokeAsync("RemoveAdapter", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<AdapterRemotingConfigurationInformation> GetAdapterAsync(System.Guid id)
        {
            // Short overload; no cancellation.
            return GetAdapterAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<AdapterRemotingConfigurationInformation> GetAdapterAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Also uses the key "id". The reply type is AdapterRemotingConfigurationInformation,
            // not the AdapterRemotingConfiguration that AddAdapterAsync and UpdateAdapterAsync
            // take, so this result can't be passed straight to them.
            return InvokeAsync<AdapterRemotingConfigurationInformation>("GetAdapter", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersAsync()
        {
            // Forwards without cancellation.
            return GetAllAdaptersAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Empty argument set. Each item in the reply has the same type that GetAdapterAsync
            // returns for a single adapter.
            return InvokeAsync<ObservableCollection<AdapterRemotingConfigurationInformation>>("GetAllAdapters", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddAdapterAsync(AdapterRemotingConfiguration adapterConfiguration)
        {
            // Short overload; no cancellation.
            return AddAdapterAsync(adapterConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddAdapterAsync(AdapterRemotingConfiguration adapterConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // The whole AdapterRemotingConfiguration goes under one key, "adapterConfiguration",
            // and no adapter id is sent beside it. The task carries no result.
            return InvokeAsync("AddAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterConfiguration", adapterConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateAdapterAsync(AdapterRemotingConfiguration adapterConfiguration)
        {
            // Forwards with CancellationToken.None.
            return UpdateAdapterAsync(adapterConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateAdapterAsync(AdapterRemotingConfiguration adapterConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // Same single-key body as AddAdapter; only the operation name differs, so the literal
            // decides whether the service adds or updates.
            return InvokeAsync("UpdateAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterConfiguration", adapterConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterDNTemplateAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return GetAdapterDNTemplateAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterDNTemplateAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as an ObservableCollection of strings; SetAdapterDNTemplateAsync
            // takes the template back as any IEnumerable of strings.
            return InvokeAsync<ObservableCollection<string>>("GetAdapterDNTemplate", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetAdapterDNTemplateAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> distinguishedNameTemplate)
        {
            // Forwards without cancellation.
            return SetAdapterDNTemplateAsync(adapterId, distinguishedNameTemplate, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetAdapterDNTemplateAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> distinguishedNameTemplate, System.Threading.CancellationToken cancellationToken)
        {
            // The template sequence goes into the dictionary as given and isn't copied or
            // enumerated here.
            return InvokeAsync("SetAdapterDNTemplate", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "distinguishedNameTemplate", distinguishedNameTemplate } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleAdapterEnabledAsync(System.Guid adapterId, bool enabled)
        {
            // Short overload; forwards the enabled flag and CancellationToken.None.
            return ToggleAdapterEnabledAsync(adapterId, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleAdapterEnabledAsync(System.Guid adapterId, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // Despite the name, the wanted state is sent as an explicit bool under "enabled", not
            // as a request to flip the current state. GetAdapterEnabledAsync reads it back.
            return InvokeAsync("ToggleAdapterEnabled", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<FileResponse> GetAdapterImageAsync(System.Guid adapterId)
        {
            // Forwards with no cancellation.
            return GetAdapterImageAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<FileResponse> GetAdapterImageAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as a FileResponse rather than a plain data object; only the
            // adapterId is sent.
            return InvokeAsync<FileResponse>("GetAdapterImage", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterCommentAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return GetAdapterCommentAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterCommentAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the comment as an ObservableCollection of strings, the same shape
            // SetAdapterCommentAsync sends.
            return InvokeAsync<ObservableCollection<string>>("GetAdapterComment", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> GetAdapterEnabledAsync(System.Guid adapterId)
        {
            // Forwards with CancellationToken.None.
            return GetAdapterEnabledAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> GetAdapterEnabledAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as a bool. This is the value ToggleAdapterEnabledAsync sets.
            return InvokeAsync<bool>("GetAdapterEnabled", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> GetAdapterInhibitedAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return GetAdapterInhibitedAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> GetAdapterInhibitedAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // A separate bool read from GetAdapterEnabled, fetched by its own operation; nothing
            // here combines the two.
            return InvokeAsync<bool>("GetAdapterInhibited", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetAdapterCommentAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> comment)
        {
            // Forwards without cancellation.
            return SetAdapterCommentAsync(adapterId, comment, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetAdapterCommentAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> comment, System.Threading.CancellationToken cancellationToken)
        {
            // The comment sequence goes in the body as given, under "comment", and isn't copied or
            // enumerated here.
            return InvokeAsync("SetAdapterComment", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "comment", comment } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddAdapterToGroupAsync(System.Guid adapterId, System.Guid groupId)
        {
            // Short overload; forwards both ids and CancellationToken.None.
            return AddAdapterToGroupAsync(adapterId, groupId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddAdapterToGroupAsync(System.Guid adapterId, System.Guid groupId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends adapterId and groupId. RemoveAdapterFromGroupAsync uses the same two keys for
            // the reverse operation.
            return InvokeAsync("AddAdapterToGroup", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "groupId", groupId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<BasicTransformationInformation> GetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards with no cancellation.
            return GetTransformationConfigurationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<BasicTransformationInformation> GetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads BasicTransformationInformation whatever the kind of transformation. The
            // kind-specific Get...ConfigurationAsync methods read a typed object instead.
            return InvokeAsync<BasicTransformationInformation>("GetTransformationConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<BasicTransformationInformation>> GetTransformationConfigurationsAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return GetTransformationConfigurationsAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<BasicTransformationInformation>> GetTransformationConfigurationsAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Only adapterId is sent; the reply is read as a collection of the same
            // BasicTransformationInformation type GetTransformationConfigurationAsync returns.
            return InvokeAsync<ObservableCollection<BasicTransformationInformation>>("GetTransformationConfigurations", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveAdapterFromGroupAsync(System.Guid adapterId, System.Guid groupId)
        {
            // Forwards with CancellationToken.None.
            return RemoveAdapterFromGroupAsync(adapterId, groupId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveAdapterFromGroupAsync(System.Guid adapterId, System.Guid groupId, System.Threading.CancellationToken cancellationToken)
        {
            // Same two-key body as AddAdapterToGroup; only the operation name differs.
            return InvokeAsync("RemoveAdapterFromGroup", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "groupId", groupId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersInGroupAsync(System.Guid groupId)
        {
            // Short overload; no cancellation.
            return GetAllAdaptersInGroupAsync(groupId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersInGroupAsync(System.Guid groupId, System.Threading.CancellationToken cancellationToken)
        {
            // Only "groupId" is sent. The reply has the same item type as GetAllAdaptersAsync.
            return InvokeAsync<ObservableCollection<AdapterRemotingConfigurationInformation>>("GetAllAdaptersInGroup", new System.Collections.Generic.Dictionary<string, object> { { "groupId", groupId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaAfterTransformationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards without cancellation.
            return GetAdapterSchemaAfterTransformationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaAfterTransformationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Unlike GetAdapterSchemaConfiguration, this sends a transformationId too, naming the
            // point in the adapter's transformations at which the schema is read.
            return InvokeAsync<RemotingEntitySchemaConfiguration>("GetAdapterSchemaAfterTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaConfigurationAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return GetAdapterSchemaConfigurationAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaConfigurationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends only adapterId; the reply type is the same RemotingEntitySchemaConfiguration
            // as GetAdapterSchemaAfterTransformation's.
            return InvokeAsync<RemotingEntitySchemaConfiguration>("GetAdapterSchemaConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAsync(System.Guid adapterId)
        {
            // Forwards with CancellationToken.None.
            return GetAdapterSchemaTypesAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as a collection of SchemaFieldTypePair, not as the full
            // RemotingEntitySchemaConfiguration.
            return InvokeAsync<ObservableCollection<SchemaFieldTypePair>>("GetAdapterSchemaTypes", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAtTransformationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; no cancellation.
            return GetAdapterSchemaTypesAtTransformationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAtTransformationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Field-type counterpart of GetAdapterSchemaAfterTransformation: the same two keys,
            // with the reply read as SchemaFieldTypePair items.
            return InvokeAsync<ObservableCollection<SchemaFieldTypePair>>("GetAdapterSchemaTypesAtTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteTransformationAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards without cancellation.
            return DeleteTransformationAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteTransformationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same two ids as the move operations below; the operation name alone
            // decides whether the transformation is deleted or moved.
            return InvokeAsync("DeleteTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveTransformationUpAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Short overload; no cancellation.
            return MoveTransformationUpAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveTransformationUpAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // No direction or count is sent, only the two ids. Moving by more than one place means
            // calling this again.
            return InvokeAsync("MoveTransformationUp", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveTransformationDownAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards with CancellationToken.None.
            return MoveTransformationDownAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveTransformationDownAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // Mirror of MoveTransformationUp; the bodies are identical and only the literal
            // operation name differs.
            return InvokeAsync("MoveTransformationDown", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationSchemaContribution>> GetTransformationSchemaContributionsAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return GetTransformationSchemaContributionsAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationSchemaContribution>> GetTransformationSchemaContributionsAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Only adapterId is sent; the reply is read as a collection of
            // AdapterEntityTransformationSchemaContribution.
            return InvokeAsync<ObservableCollection<AdapterEntityTransformationSchemaContribution>>("GetTransformationSchemaContributions", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> GetPreviousTransformationIdAsync(System.Guid adapterId, System.Guid transformationId)
        {
            // Forwards without cancellation.
            return GetPreviousTransformationIdAsync(adapterId, transformationId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> GetPreviousTransformationIdAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is a Guid, the same type the Add transformation operations take as
            // previousTransformation.
            return InvokeAsync<System.Guid>("GetPreviousTransformationId", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "transformationId", transformationId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<AdapterEntityTransformationGeneratorDescription> GetTransformationDescriptionAsync(System.Collections.Generic.IEnumerable<string> transformationPlugInId)
        {
            // Short overload; forwards the id sequence and CancellationToken.None.
            return GetTransformationDescriptionAsync(transformationPlugInId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<AdapterEntityTransformationGeneratorDescription> GetTransformationDescriptionAsync(System.Collections.Generic.IEnumerable<string> transformationPlugInId, System.Threading.CancellationToken cancellationToken)
        {
            // transformationPlugInId is a sequence of strings, sent as given under that key. The
            // reply is a single AdapterEntityTransformationGeneratorDescription.
            return InvokeAsync<AdapterEntityTransformationGeneratorDescription>("GetTransformationDescription", new System.Collections.Generic.Dictionary<string, object> { { "transformationPlugInId", transformationPlugInId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationGeneratorDescription>> GetTransformationDescriptionsAsync()
        {
            // Short overload; no arguments, no cancellation.
            return GetTransformationDescriptionsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationGeneratorDescription>> GetTransformationDescriptionsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Empty argument set; the reply has the same item type as
            // GetTransformationDescription's single result.
            return InvokeAsync<ObservableCollection<AdapterEntityTransformationGeneratorDescription>>("GetTransformationDescriptions", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLdapCompliantMoveTransformationAsync(System.Guid adapterId)
        {
            // Forwards with CancellationToken.None.
            return AddLdapCompliantMoveTransformationAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLdapCompliantMoveTransformationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Unlike the typed Add transformation operations, this sends only adapterId, with no
            // previousTransformation or information object, and reads no Guid back.
            return InvokeAsync("AddLdapCompliantMoveTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddUniqueFieldNameMoveTransformationAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return AddUniqueFieldNameMoveTransformationAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddUniqueFieldNameMoveTransformationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Same one-key body as AddLdapCompliantMoveTransformation; only the operation name
            // differs.
            return InvokeAsync("AddUniqueFieldNameMoveTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLegalFieldNameMoveTransformationAsync(System.Guid adapterId)
        {
            // Forwards without cancellation.
            return AddLegalFieldNameMoveTransformationAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLegalFieldNameMoveTransformationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Another adapterId-only Add that returns no id; the operation name alone chooses it
            // over the two above.
            return InvokeAsync("AddLegalFieldNameMoveTransformation", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetNonUniqueFieldNamesAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return GetNonUniqueFieldNamesAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetNonUniqueFieldNamesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Only adapterId is sent; the reply is read as an ObservableCollection of strings.
            return InvokeAsync<ObservableCollection<string>>("GetNonUniqueFieldNames", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetIllegalFieldNamesAsync(System.Guid adapterId)
        {
            // Forwards with CancellationToken.None.
            return GetIllegalFieldNamesAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetIllegalFieldNamesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Same one-key body and reply type as GetNonUniqueFieldNames; only the operation name
            // differs.
            return InvokeAsync<ObservableCollection<string>>("GetIllegalFieldNames", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task CopyAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name)
        {
            // Short overload; no cancellation.
            return CopyAdapterAsync(adapterId, name, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task CopyAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name, System.Threading.CancellationToken cancellationToken)
        {
            // The new name is a sequence of strings, passed under "name" as given. The task
            // carries no result, so no id for the copy is returned.
            return InvokeAsync("CopyAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "name", name } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task CopyLdapAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name, System.Collections.Generic.IEnumerable<string> containerName, System.Collections.Generic.IEnumerable<string> objectClass)
        {
            // Forwards all four arguments and CancellationToken.None.
            return CopyLdapAdapterAsync(adapterId, name, containerName, objectClass, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task CopyLdapAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name, System.Collections.Generic.IEnumerable<string> containerName, System.Collections.Generic.IEnumerable<string> objectClass, System.Threading.CancellationToken cancellationToken)
        {
            // Sends four keys; name, containerName and objectClass are each string sequences,
            // placed in the body as given and not checked here.
            return InvokeAsync("CopyLdapAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "name", name }, { "containerName", containerName }, { "objectClass", objectClass } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearAdapterAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return ClearAdapterAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Only adapterId is sent and nothing is read back, so the task only shows whether the
            // call completed.
            return InvokeAsync("ClearAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> ChangesAvailableForAdapterAsync(System.Guid adapterId)
        {
            // Forwards without cancellation.
            return ChangesAvailableForAdapterAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> ChangesAvailableForAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as a bool; only adapterId is sent.
            return InvokeAsync<bool>("ChangesAvailableForAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearChangesAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return ClearChangesAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearChangesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // One-key body like ClearAdapter and ClearContext; the three differ only in the
            // operation name.
            return InvokeAsync("ClearChanges", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearContextAsync(System.Guid adapterId)
        {
            // Forwards with CancellationToken.None.
            return ClearContextAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearContextAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Only adapterId is sent and no result is read.
            return InvokeAsync("ClearContext", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SimulateChangesAsync(System.Guid adapterId)
        {
            // Short overload; no cancellation.
            return SimulateChangesAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SimulateChangesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Only adapterId is sent and no result is read; any outcome has to be fetched by a
            // separate operation.
            return InvokeAsync("SimulateChanges", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> IsContainerNameUniqueAsync(System.Collections.Generic.IEnumerable<string> containerName, System.Guid adapterId)
        {
            // The container name comes first and the adapter id second, the reverse of most
            // operations here, so positional callers must keep that order.
            return IsContainerNameUniqueAsync(containerName, adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> IsContainerNameUniqueAsync(System.Collections.Generic.IEnumerable<string> containerName, System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // The keys follow the same reversed order, containerName then adapterId. The reply is
            // read as a bool.
            return InvokeAsync<bool>("IsContainerNameUnique", new System.Collections.Generic.Dictionary<string, object> { { "containerName", containerName }, { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> IsObjectClassUniqueAsync(System.Collections.Generic.IEnumerable<string> objectClass, System.Guid adapterId)
        {
            // Short overload; like IsContainerNameUnique, the object class comes before the
            // adapter id.
            return IsObjectClassUniqueAsync(objectClass, adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> IsObjectClassUniqueAsync(System.Collections.Generic.IEnumerable<string> objectClass, System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape as IsContainerNameUnique, with "objectClass" in place of "containerName";
            // the reply is read as a bool.
            return InvokeAsync<bool>("IsObjectClassUnique", new System.Collections.Generic.Dictionary<string, object> { { "objectClass", objectClass }, { "adapterId", adapterId } }, cancellationToken);
        }
    }
}
