namespace Elmerio.Communicators
{
    using System;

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
}
