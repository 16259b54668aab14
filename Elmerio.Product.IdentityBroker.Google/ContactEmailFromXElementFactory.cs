using System.Xml.Linq;
using Google.GData.Extensions;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents a conteact email creation factory from Xml.
    /// </summary>
    public class ContactEmailFromXElementFactory : IPlugInFactory<EMail, XElement>
    {
        /// <summary>
        /// Holds whether primary emails are removed.
        /// </summary>
        private readonly bool _RemovePrimaryEmail;

        /// <summary>
        /// Holds whether primary emails are forced.
        /// </summary>
        private readonly bool _ForcePrimaryEmail;

        /// <summary>
        /// Instantiates a new instance of ContactEmailFromXElementFactory.
        /// </summary>
        /// <param name="removePrimaryEmail">Whether to remove primary emails.</param>
        public ContactEmailFromXElementFactory(bool removePrimaryEmail, bool forcePrimaryEmail)
        {
            // Remove and force both apply at creation. If force is set it wins, so remove is then
            // ignored.
            _RemovePrimaryEmail = removePrimaryEmail;
            _ForcePrimaryEmail = forcePrimaryEmail;
        }


        /// <summary>
        /// Creates a new component with the specified factory information.
        /// </summary>
        /// <param name="factoryInformation">Component creation information.</param>
        /// <returns>A new component instance.</returns>
        public EMail CreateComponent(XElement factoryInformation)
        {
            EMail eMail = new EMail();

            // A null result means the email was filtered out; callers must skip it rather than
            // treat it as an error.
            if (!SetEmailValues(factoryInformation, eMail)) // If cannot set properties, return null - no need for this to be communicated.
            {
                return null;
            }

            return eMail;
        }

        /// <summary>
        /// Sets email values from email.
        /// </summary>
        /// <param name="factoryInformation">Information to create email from.</param>
        /// <returns>Whether the email is kept, i.e. it is not a primary email that is removed.</returns>
        protected bool SetEmailValues(XElement factoryInformation, EMail email)
        {
            // Only address, label, rel and primary are read, while the adapter also writes home,
            // other and work. Those attributes are ignored on the way back in.
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.AddressAttributeName, (value) => email.Address = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => email.Label = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RelAttributeName, (value) => email.Rel = value);
            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, (value) => email.Primary = value);

            // Forcing is applied after primary is read, so it overrides any value from the XML.
            if (_ForcePrimaryEmail) // TOP-4536
            {
                email.Primary = true;
            }
            else if (_RemovePrimaryEmail && email.Primary)
            {
                return false;
            }

            return true;
        }
    }
}
