/*
 * Rebuilds a Google UserIm from an XML element whose attributes use the same CommunicatorConstants
 * names that UserImToXElementAdapter writes, so the two convert an IM entry to and from its
 * serialized form. Each attribute is read by a SetBusiness extension that receives a setter for
 * the matching property; Primary is read as a boolean and the rest as strings.
 */
using System;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class UserImFromXElementFactory : IPlugInFactory<UserIm, System.Xml.Linq.XElement>
    {
        #region Methods

        /// <summary>
        /// Creates a component based on the specified factory information.
        /// </summary>
        /// <returns>
        /// The instance of the component.
        /// </returns>
        /// <param name="factoryInformation">The factory information.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="factoryInformation"/> is a null reference.
        /// </exception>
        public UserIm CreateComponent(System.Xml.Linq.XElement factoryInformation)
        {
            if (factoryInformation == null)
                throw new ArgumentNullException("factoryInformation");

            // Properties whose setter is not invoked keep the defaults of a new UserIm.
            var im = new UserIm();
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomProtocolAttributeName, value => im.CustomProtocol = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomTypeAttributeName, value => im.CustomType = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, value => im.ETag = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ImAttributeName, value => im.Im = value);
            // Primary is the only attribute read through SetBusinessBooleanValue, matching the
            // nullable bool property on UserIm.
            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, value => im.Primary = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ProtocolAttributeName, value => im.Protocol = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.TypeAttributeName, value => im.Type = value);
            return im;
        }
        #endregion
    }
}
