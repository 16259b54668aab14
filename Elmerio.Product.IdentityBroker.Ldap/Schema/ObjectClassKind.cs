namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Whether an object class is abstract, structural or auxiliary.</summary>
    public enum ObjectClassKind
    {
        /// <summary>ABSTRACT.</summary>
        Abstract,
        /// <summary>STRUCTURAL.</summary>
        Structural,
        /// <summary>AUXILIARY.</summary>
        Auxiliary
    }
}
