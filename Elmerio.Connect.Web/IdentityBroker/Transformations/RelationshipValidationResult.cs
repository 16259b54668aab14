namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract: the answer of a relationship check.
    /// </summary>
    public class RelationshipValidationResult
    {
        /// <summary>Gets or sets a value indicating whether every relationship matches fields of one type.</summary>
        public bool Result { get; set; }

        /// <summary>Gets or sets the relationships that do not.</summary>
        public List<RelationshipValidationFailure> FailingRelationships { get; set; }
    }
}
