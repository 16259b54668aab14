/*
 * Contract for an enumerable store of alerts that adds entries and removes or finds them by
 * instance, name, predicate or a caller-supplied comparer.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public interface IAlertRepository : IEnumerable<AlertInformation>
    {
        void AddAlert(AlertInformation alertInformation);

        void RemoveAlert(AlertInformation alertInformation);

        void RemoveAlert(string name);

        void RemoveAlert(Predicate<AlertInformation> match);

        /// <summary>
        /// Lets callers choose the matching rule, such as one that also weighs Severity.
        /// </summary>
        void RemoveAlert(AlertInformation alertInformation, IEqualityComparer<AlertInformation> alertComparer);

        Boolean Contains(AlertInformation alertInformation);

        Boolean Contains(string name);

        Boolean Contains(AlertInformation alertInformation, IEqualityComparer<AlertInformation> alertComparer);
    }
}
