namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The level of an alert.</summary>
    public enum AlertLevel
    {
        /// <summary>Information.</summary>
        Information,
        /// <summary>Warning.</summary>
        Warning,
        /// <summary>Error.</summary>
        Error
    }
}
