using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The current alerts.</summary>
    public interface IAlertRepository
    {
        /// <summary>Whether an equal alert is present.</summary>
        bool Contains(AlertInformation alert, IEqualityComparer<AlertInformation> comparer);
        /// <summary>Adds an alert.</summary>
        void AddAlert(AlertInformation alert);
        /// <summary>Removes the equal alerts.</summary>
        void RemoveAlert(AlertInformation alert, IEqualityComparer<AlertInformation> comparer);
    }
}
