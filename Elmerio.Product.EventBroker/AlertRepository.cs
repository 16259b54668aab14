/*
 * Stores active alerts in a hash set that uses AlertInformation equality, so adding an equal alert
 * twice keeps one copy. Lookup and removal work by equal value, by Name, or by a caller-supplied
 * predicate or comparer. The Name, predicate and comparer forms scan the whole set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.EventBroker
{
    public class AlertRepository : IAlertRepository
    {
        private readonly HashSet<AlertInformation> _Alerts;

        public AlertRepository()
        {
            _Alerts = new HashSet<AlertInformation>(new AlertInformationEqualityComparer());
        }

        #region IAlertRepository Members

        public void AddAlert(AlertInformation alert)
        {
            _Alerts.Add(alert);
        }

        public void RemoveAlert(AlertInformation alertInformation)
        {
            // An alert that is not stored is ignored, so removing it does nothing.
            if (_Alerts.Contains(alertInformation))
            {
                _Alerts.Remove(alertInformation);
            }
        }

        public void RemoveAlert(String name)
        {
            // Removes every alert with that name, not just the first one found.
            _Alerts.RemoveWhere(alert => alert.Name == name);
        }

        public void RemoveAlert(Predicate<AlertInformation> match)
        {
            _Alerts.RemoveWhere(match);
        }

        public void RemoveAlert(AlertInformation alertInformation, IEqualityComparer<AlertInformation> alertComparer)
        {
            _Alerts.RemoveWhere(alert => alertComparer.Equals(alert, alertInformation));
        }

        public Boolean Contains(AlertInformation alertInformation)
        {
            return _Alerts.Contains(alertInformation);
        }

        public Boolean Contains(String name)
        {
            return _Alerts.Where(alert => alert.Name == name).Any();
        }

        public Boolean Contains(AlertInformation alertInformation, IEqualityComparer<AlertInformation> alertComparer)
        {
            // LINQ Contains with a comparer checks each element in turn instead of using the set's
            // hashing.
            return _Alerts.Contains(alertInformation, alertComparer);
        }

        #endregion

        #region IEnumerable<AlertInformation> Members

        public IEnumerator<AlertInformation> GetEnumerator()
        {
            // Enumerates the live set, so changing the repository during enumeration makes the
            // enumerator throw.
            return _Alerts.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
