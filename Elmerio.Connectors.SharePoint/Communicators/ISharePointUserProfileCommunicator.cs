namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Communicators.UserProfileChangeService;
    using Elmerio.Communicators.UserProfileService;

    /// <summary>
    /// Reads and writes the user profiles of a MOSS 2007 site.
    /// </summary>
    public interface ISharePointUserProfileCommunicator : IDisposable
    {
        /// <summary>Creates a profile and returns its properties.</summary>
        IEnumerable<IPropertyData> AddProfile(string accountName);

        /// <summary>Writes the changed properties of a profile.</summary>
        void UpdateProfile(string accountName, IPropertyData[] properties);

        /// <summary>Removes a profile.</summary>
        void DeleteProfile(string accountName);

        /// <summary>The properties of a profile.</summary>
        IEnumerable<IPropertyData> GetUserProfileByUserName(string accountName);

        /// <summary>Every profile.</summary>
        IEnumerable<IEnumerable<IPropertyData>> GetAllUserProfiles(IMoss2007UserProfileConnectorInformation connectorInformation);

        /// <summary>Moves a profile to a new account name.</summary>
        void MigrateProfile(string oldAccountName, string newAccountName, IMoss2007UserProfileConnectorInformation connectorInformation);

        /// <summary>The profile schema.</summary>
        IEnumerable<PropertyInfo> GetUserProfileSchema();

        /// <summary>The current change token.</summary>
        string GetCurrentChangeToken();

        /// <summary>The changes after a token.</summary>
        UserProfileChangeDataContainer GetChanges(string changeToken, UserProfileChangeQuery changeQuery);
    }
}
