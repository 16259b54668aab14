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
    /// The basic profile WSS 3.0 keeps for a user of a web.
    /// </summary>
    public interface IWSS3BasicProfile
    {
        /// <summary>Gets the display name.</summary>
        string UserName { get; }

        /// <summary>Gets the login name.</summary>
        string LoginName { get; }

        /// <summary>Gets the e-mail address.</summary>
        string Email { get; }

        /// <summary>Gets the notes (about me).</summary>
        string AboutMe { get; }
    }

    /// <summary>
    /// The basic profile WSS 3.0 keeps for a user of a web.
    /// </summary>
    public class WSS3BasicProfile : IWSS3BasicProfile
    {
        /// <summary>Initializes a new instance of the <see cref="WSS3BasicProfile"/> class.</summary>
        public WSS3BasicProfile(string userName, string loginName, string email, string aboutMe)
        {
            if (loginName == null) throw new ArgumentNullException("loginName");
            UserName = userName;
            LoginName = loginName;
            Email = email;
            AboutMe = aboutMe;
        }

        /// <inheritdoc />
        public string UserName { get; private set; }

        /// <inheritdoc />
        public string LoginName { get; private set; }

        /// <inheritdoc />
        public string Email { get; private set; }

        /// <inheritdoc />
        public string AboutMe { get; private set; }
    }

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

    /// <summary>
    /// Where and as whom a WSS 3.0 communicator connects.
    /// </summary>
    public interface IWSS3CommunicatorFactoryInformation : INetCommunicatorInformation
    {
    }

    /// <summary>
    /// Where and as whom a WSS 3.0 communicator connects.
    /// </summary>
    public class WSS3CommunicatorFactoryInformation : NetCommunicatorInformationBase, IWSS3CommunicatorFactoryInformation
    {
        /// <summary>Initializes a new instance of the <see cref="WSS3CommunicatorFactoryInformation"/> class.</summary>
        public WSS3CommunicatorFactoryInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout)
            : base(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout)
        {
        }
    }

    /// <summary>
    /// Reads WSS 3.0 communicator information from a communicator element.
    /// </summary>
    public class WSS3CommunicatorFactoryInformationFactory : NetCommunicatorInformationFactoryBase<IWSS3CommunicatorFactoryInformation>
    {
        /// <inheritdoc />
        protected override IWSS3CommunicatorFactoryInformation CreateCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, XElement communicatorElement)
        {
            if (uri == null)
            {
                throw new SharePointConfigurationException(string.Format("The <{0}> element has no {1} attribute.", communicatorElement.Name, NetCommunicatorConstants.UriAttributeName));
            }

            return new WSS3CommunicatorFactoryInformation(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout);
        }
    }

    /// <summary>
    /// Makes WSS 3.0 communicators.
    /// </summary>
    public class WSS3CommunicatorFactory : IPlugInFactory<IWSS3Communicator, IWSS3CommunicatorFactoryInformation>
    {
        /// <inheritdoc />
        public IWSS3Communicator CreateComponent(IWSS3CommunicatorFactoryInformation factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            return new WSS3WebServiceCommunicator(factoryInformation);
        }
    }

    /// <summary>
    /// Talks to the users and groups web service of a WSS 3.0 web.
    /// </summary>
    public class WSS3WebServiceCommunicator : CredentialsCommunicatorBase<IWSS3CommunicatorFactoryInformation>, IWSS3Communicator
    {
        private const string UserGroupServicePath = "_vti_bin/UserGroup.asmx";

        /// <summary>The role new users are given.</summary>
        private const string NewUserRoleName = "Read";

        private readonly UserGroup _Service;

        /// <summary>Initializes a new instance of the <see cref="WSS3WebServiceCommunicator"/> class.</summary>
        public WSS3WebServiceCommunicator(IWSS3CommunicatorFactoryInformation communicatorInformation)
            : base(communicatorInformation)
        {
            _Service = new UserGroup { Url = new Uri(communicatorInformation.Uri, UserGroupServicePath).ToString(), Credentials = Credentials };
        }

        /// <inheritdoc />
        public IEnumerable<IWSS3BasicProfile> GetAllProfiles()
        {
            return _Service.GetAllUserCollectionFromWeb().Elements("Users").Elements("User").Select(ToProfile).ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IWSS3BasicProfile> GetProfilesByLoginName(IEnumerable<string> loginNames)
        {
            if (loginNames == null) throw new ArgumentNullException("loginNames");
            var wanted = new HashSet<string>(loginNames, StringComparer.OrdinalIgnoreCase);
            return GetAllProfiles().Where(profile => wanted.Contains(profile.LoginName)).ToList();
        }

        /// <inheritdoc />
        public void SaveProfile(IWSS3BasicProfile profile)
        {
            if (profile == null) throw new ArgumentNullException("profile");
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
            foreach (var profile in GetAllProfiles())
            {
                _Service.RemoveUserFromWeb(profile.LoginName);
            }
        }

        private static IWSS3BasicProfile ToProfile(XElement user)
        {
            return new WSS3BasicProfile((string)user.Attribute("Name"), (string)user.Attribute("LoginName"), (string)user.Attribute("Email"), (string)user.Attribute("Notes"));
        }
    }
}
