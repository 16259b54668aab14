namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A notification that raises or clears alerts.</summary>
    public interface IAlertNotification
    {
        /// <summary>Raises or clears its alert.</summary>
        void EvaluateAlert(IAlertRepository alertRepository);
    }
}
