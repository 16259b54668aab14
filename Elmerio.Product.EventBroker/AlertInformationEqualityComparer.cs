/*
 * Compares alerts using AlertInformation's own Equals and GetHashCode, for the repository's hash
 * set.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public class AlertInformationEqualityComparer : IEqualityComparer<AlertInformation>
    {
        #region IEqualityComparer<AlertInformation> Members

        public bool Equals(AlertInformation x, AlertInformation y)
        {
            // Any null argument gives false, even when both arguments are null.
            if (x == null || y == null)
            {
                return false;
            }
            return x.Equals(y);
        }

        public int GetHashCode(AlertInformation obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
}
