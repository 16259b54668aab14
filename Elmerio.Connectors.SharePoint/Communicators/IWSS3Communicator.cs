namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;
    using Elmerio.Communicators.UserGroupService;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.Communicator;

    /// <summary>
    /// Reads and writes the basic profiles of a WSS 3.0 web.
    /// </summary>
    public interface IWSS3Communicator
    {
        /// <summary>Every profile.</summary>
        IEnumerable<IWSS3BasicProfile> GetAllProfiles();

        /// <summary>The profiles with the login names; unknown names are left out.</summary>
        IEnumerable<IWSS3BasicProfile> GetProfilesByLoginName(IEnumerable<string> loginNames);

        /// <summary>Adds the profile, or updates it when the login exists.</summary>
        void SaveProfile(IWSS3BasicProfile profile);

        /// <summary>Removes a profile.</summary>
        void DeleteProfile(string loginName);

        /// <summary>Removes every profile.</summary>
        void DeleteAllProfiles();
    }
}
