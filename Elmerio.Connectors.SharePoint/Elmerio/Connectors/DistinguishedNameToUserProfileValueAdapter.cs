using System;
using ZenmeDor;

namespace Elmerio.Connectors {
    /// <summary>
    /// Converts an accounts distinguished name to a <see cref="IUserProfileName"/> value set.
    /// </summary>
    public class DistinguishedNameToUserProfileValueAdapter : IValueAdapter<IUserProfileName, DistinguishedName> {

        /// <summary>
        /// Accepts a <see cref="IDistinguishedName"/> value set and returns <see cref="IUserProfileName"/> value set.
        /// </summary>
        /// <param name="sourceValue">The <see cref="IDistinguishedName"/> value to transform.</param>
        /// <returns>The converted <see cref="IUserProfileName"/> value.</returns>
        public IUserProfileName Transform(DistinguishedName sourceValue) {
            if (sourceValue == null) {
                throw new ArgumentNullException("sourceValue");
            }

            string firstName = null;
            string domain = null;
            string userName = null;

            // When a type occurs more than once, the last component of that type wins. Types not
            // handled here are ignored, and a type that never occurs leaves its value null.
            foreach (IDistinguishedNameComponent component in sourceValue.Components) {
                switch (component.AttributeType) {
                    case DNAttributeType.CommonName: {
                        firstName = component.AttributeValue;
                        break;
                    }
                    case DNAttributeType.DomainComponent: {
                        domain = component.AttributeValue;
                        break;
                    }
                    case DNAttributeType.OrganizationUnit: {
                        userName = component.AttributeValue;
                        break;
                    }
                }
            }

            // The DomainComponent and CommonName values form the network identity, and the
            // OrganizationUnit value is passed as the first argument. Any of the three may be null
            // here.
            return new UserProfileName(userName, new NetworkIdentity(domain, firstName));

        }


    }

}
