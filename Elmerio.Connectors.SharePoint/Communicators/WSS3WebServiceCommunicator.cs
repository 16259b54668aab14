/*
 * Manages the users of a WSS 3.0 web through its UserGroup service. It lists users from the
 * service's XML, filters them by login name, adds or updates them, and removes them. The proxy is
 * built once in the constructor, using credentials from the base class. Every lookup fetches the
 * whole user list and filters it in memory.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Elmerio.Communicators.UserGroupService;
    using ZenmeDor.Communicator;

    /// <summary>
    /// Talks to the users and groups web service of a WSS 3.0 web.
    /// </summary>
    public class WSS3WebServiceCommunicator : CredentialsCommunicatorBase<IWSS3CommunicatorFactoryInformation>, IWSS3Communicator
    {
        /// <summary>
        /// Relative path: as with any new Uri(base, relative), the configured address needs a
        /// trailing slash, or its last segment is replaced.
        /// </summary>
        private const string UserGroupServicePath = "_vti_bin/UserGroup.asmx";

        /// <summary>The role new users are given.</summary>
        private const string NewUserRoleName = "Read";

        private readonly UserGroup _Service;

        /// <summary>Initializes a new instance of the <see cref="WSS3WebServiceCommunicator"/> class.</summary>
        public WSS3WebServiceCommunicator(IWSS3CommunicatorFactoryInformation communicatorInformation)
            : base(communicatorInformation)
        {
            // Credentials is read from the base class after its constructor has run on
            // communicatorInformation.
            _Service = new UserGroup { Url = new Uri(communicatorInformation.Uri, UserGroupServicePath).ToString(), Credentials = Credentials };
        }

        /// <inheritdoc />
        public IEnumerable<IWSS3BasicProfile> GetAllProfiles()
        {
            // Only User elements under a Users child are read. ToList makes the result a fixed
            // snapshot.
            return _Service.GetAllUserCollectionFromWeb().Elements("Users").Elements("User").Select(ToProfile).ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IWSS3BasicProfile> GetProfilesByLoginName(IEnumerable<string> loginNames)
        {
            if (loginNames == null) throw new ArgumentNullException("loginNames");
            // The match ignores case, and duplicate login names collapse into one entry.
            var wanted = new HashSet<string>(loginNames, StringComparer.OrdinalIgnoreCase);
            // Fetches the full user list on every call and filters it locally.
            return GetAllProfiles().Where(profile => wanted.Contains(profile.LoginName)).ToList();
        }

        /// <inheritdoc />
        public void SaveProfile(IWSS3BasicProfile profile)
        {
            if (profile == null) throw new ArgumentNullException("profile");
            // Existing users are updated with their display name, email and notes. Unknown users
            // are added in the Read role, which is the only role this class ever assigns. The
            // check and the write are separate calls.
            if (GetProfilesByLoginName(new[] { profile.LoginName }).Any())
            {
                _Service.UpdateUserInfo(profile.LoginName, profile.UserName, profile.Email, profile.AboutMe);
            }
            else
            {
                _Service.AddUserToRole(NewUserRoleName, profile.UserName, profile.LoginName, profile.Email, profile.AboutMe);
            }
        }

        /// <inheritdoc />
        public void DeleteProfile(string loginName)
        {
            _Service.RemoveUserFromWeb(loginName);
        }

        /// <inheritdoc />
        public void DeleteAllProfiles()
        {
            // GetAllProfiles returns a finished list, so removing users does not disturb the loop.
            // If one removal throws, the users after it stay in place.
            foreach (var profile in GetAllProfiles())
            {
                _Service.RemoveUserFromWeb(profile.LoginName);
            }
        }

        private static IWSS3BasicProfile ToProfile(XElement user)
        {
            // Casting a missing attribute to string gives null, so absent Name, LoginName, Email
            // or Notes become null fields rather than errors.
            return new WSS3BasicProfile((string)user.Attribute("Name"), (string)user.Attribute("LoginName"), (string)user.Attribute("Email"), (string)user.Attribute("Notes"));
        }
    }
}
