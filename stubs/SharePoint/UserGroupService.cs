// Stand-in (not SharePoint): the client proxy of the WSS 3.0 users and groups web service
// (_vti_bin/UserGroup.asmx), keeping the site's users (login, name, e-mail, notes) in the in-memory
// SharePointSite at Url. Users come back as <User LoginName=".." Name=".." Email=".." Notes=".."/>.
namespace Elmerio.Communicators.UserGroupService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Xml.Linq;

    /// <summary>
    /// The users and groups web service proxy.
    /// </summary>
    public class UserGroup : IDisposable
    {
        /// <summary>Gets or sets the service address.</summary>
        public string Url { get; set; }

        /// <summary>Gets or sets the credentials sent with each call.</summary>
        public ICredentials Credentials { get; set; }

        private SharePointSite Site
        {
            get
            {
                if (string.IsNullOrEmpty(Url)) throw new InvalidOperationException("The Url property has not been set.");
                return SharePointSite.For(Url);
            }
        }

        /// <summary>Every user of the web: &lt;Users&gt;&lt;User .../&gt;...&lt;/Users&gt;.</summary>
        public XElement GetAllUserCollectionFromWeb()
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                return new XElement("GetAllUserCollectionFromWeb", new XElement("Users", site.WebUsers.Values.Select(ToElement)));
            }
        }

        /// <summary>Adds a user to the web in a role.</summary>
        public void AddUserToRole(string roleName, string userName, string userLoginName, string userEmail, string userNotes)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                if (string.IsNullOrEmpty(userLoginName)) throw new ArgumentException("A login name is required.", "userLoginName");
                site.WebUsers[userLoginName] = new Dictionary<string, string> { { "LoginName", userLoginName }, { "Name", userName }, { "Email", userEmail }, { "Notes", userNotes }, { "Role", roleName } };
            }
        }

        /// <summary>Changes a user's name, e-mail and notes; fails for an unknown login.</summary>
        public void UpdateUserInfo(string userLoginName, string userName, string userEmail, string userNotes)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                var user = GetUser(site, userLoginName);
                user["Name"] = userName;
                user["Email"] = userEmail;
                user["Notes"] = userNotes;
            }
        }

        /// <summary>Removes a user from the web; fails for an unknown login.</summary>
        public void RemoveUserFromWeb(string userLoginName)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                GetUser(site, userLoginName);
                site.WebUsers.Remove(userLoginName);
            }
        }

        /// <summary>Releases the proxy.</summary>
        public void Dispose()
        {
        }

        private static Dictionary<string, string> GetUser(SharePointSite site, string userLoginName)
        {
            Dictionary<string, string> user;
            if (userLoginName == null || !site.WebUsers.TryGetValue(userLoginName, out user)) throw new InvalidOperationException(string.Format("User cannot be found: {0}", userLoginName));
            return user;
        }

        private static XElement ToElement(Dictionary<string, string> user)
        {
            return new XElement("User", user.Where(value => value.Key != "Role" && value.Value != null).Select(value => new XAttribute(value.Key, value.Value)));
        }
    }
}
