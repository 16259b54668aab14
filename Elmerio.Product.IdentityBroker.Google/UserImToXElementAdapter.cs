using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IValueAdapter{TSourceValue, TTransformedValue}"/> that transform a <see cref="UserIm"/> value to serialized <see cref="XElement"/>.
    /// </summary>
    public class UserImToXElementAdapter : IValueAdapter<XElement, UserIm>
    {
        #region Methods

        /// <summary>
        /// Transforms the specified source value to the destination value.
        /// </summary>
        /// <returns>
        /// The destination value.
        /// </returns>
        /// <param name="sourceValue">The source value.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceValue"/> is a null reference.</exception>
        public XElement Transform(UserIm sourceValue)
        {
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            // Serialises one instant-messaging entry as a single element whose attributes use the
            // same constant names the factory reads back.
            var im = new XElement(CommunicatorConstants.ImElementName);
            im.AddCheckAttribute(CommunicatorConstants.CustomProtocolAttributeName, sourceValue.CustomProtocol);
            im.AddCheckAttribute(CommunicatorConstants.CustomTypeAttributeName, sourceValue.CustomType);
            im.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
            im.AddCheckAttribute(CommunicatorConstants.ImAttributeName, sourceValue.Im);
            // Primary is a nullable boolean, so its attribute is written through a separate
            // overload from the string fields.
            im.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
            im.AddCheckAttribute(CommunicatorConstants.ProtocolAttributeName, sourceValue.Protocol);
            im.AddCheckAttribute(CommunicatorConstants.TypeAttributeName, sourceValue.Type);

            return im;
        }

        #endregion
    }
}
