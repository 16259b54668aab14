namespace Elmerio.Communicators
{
    using System.Collections.Generic;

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
