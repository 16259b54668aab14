namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The kind of a change log item.</summary>
    public enum ChangeLogChangeType
    {
        /// <summary>An entity was added.</summary>
        Add,
        /// <summary>An entity was deleted.</summary>
        Delete,
        /// <summary>An entity was changed.</summary>
        Modify,
        /// <summary>An entity was renamed or moved.</summary>
        ModifyDN
    }
}
