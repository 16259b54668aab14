using System;

using Elmerio.Connectors;
using ZenmeDor;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides a way to convert a <see cref="DistinguishedName"/> into an <see cref="IUserProfileName"/> object.
    /// </summary>
    public class DistinguishedNameToUserProfileValueAdapter : IValueAdapter<IUserProfileName, DistinguishedName>
    {
        /// <summary>
        /// Converts a <see cref="DistinguishedName"/> to an <see cref="IUserProfileName"/> object.
        /// </summary>
        /// <returns>
        /// An <see cref="IUserProfileName"/> object that represents the value given.
        /// </returns>
        /// <param name="sourceValue">The value to convert.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceValue"/> is <see langword="null"/>.</exception>
        public IUserProfileName Transform(DistinguishedName sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            string userName = null;
            string firstName = null;
            string lastName = null;

            // Every component is cast to IDistinguishedNameComponent, so a component that is not
            // one throws InvalidCastException. When an attribute type repeats, the last occurrence
            // wins, and any other attribute types are ignored.
            foreach (IDistinguishedNameComponentBase nameComponentBase in sourceValue.Components)
            {
                IDistinguishedNameComponent nameComponent = ((IDistinguishedNameComponent)nameComponentBase);
                switch (nameComponent.AttributeType)
                {
                    case DNAttributeType.CommonName:
                        userName = nameComponent.AttributeValue;
                        break;
                    case DNAttributeType.GivenName:
                        firstName = nameComponent.AttributeValue;
                        break;
                    case DNAttributeType.Surname:
                        lastName = nameComponent.AttributeValue;
                        break;
                }
            }

            // The given name is passed as the NetworkIdentity domain and the common name as its
            // user. NetworkIdentity throws if the common name is missing, so a DN with no CN
            // component fails here.
            UserProfileName value = new UserProfileName(lastName, new NetworkIdentity(firstName, userName));

            return value;
        }
    }
}
