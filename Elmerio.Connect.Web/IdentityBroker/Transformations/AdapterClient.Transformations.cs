/*
 * Adds relationship validation to the partial AdapterClient, sending the relationships to check
 * together with the adapter and connector they belong to.
 */
namespace Elmerio.Connect.Web.Client
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The adapter operation of the relational transformation forms.
    /// </summary>
    public partial class AdapterClient
    {
        /// <inheritdoc/>
        public System.Threading.Tasks.Task<RelationshipValidationResult> ValidateRelationshipAsync(System.Guid adapterId, System.Guid connectorId, System.Collections.Generic.IEnumerable<AttributeRelationshipsInformation> relationships)
        {
            // The dictionary keys are the argument names sent to ValidateRelationship. The call
            // has no cancellable overload, so it always runs with CancellationToken.None.
            return InvokeAsync<RelationshipValidationResult>("ValidateRelationship", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId }, { "connectorId", connectorId }, { "relationships", relationships } }, System.Threading.CancellationToken.None);
        }
    }
}
