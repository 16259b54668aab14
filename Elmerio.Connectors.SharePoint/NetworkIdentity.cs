using System;
using Elmerio.Connectors;

namespace Elmerio.Product.IdentityBroker
{
    public class NetworkIdentity : INetworkIdentity
    {
        private const char DomainSeparatorCharacter = '\\';
        private const char InternetSeparatorCharacter = '@';
        private const string NetworkIdentityStringTemplate = @"{0}\{1}";
        private readonly string _Domain;
        private readonly string _User;

        public string Domain { get { return _Domain; } }
        public string User { get { return _User; } }

        public NetworkIdentity(string domain, string user)
        {
            // Only the user is required; a null domain is allowed, and ToString then returns the
            // user alone.
            if(user == null) throw new ArgumentNullException("user");

            _Domain = domain;
            _User = user;
        }

        public static INetworkIdentity CreateFromAccountName(string accountName)
        {
            if (accountName == null) throw new ArgumentNullException("accountName");

            string domain = null;
            string user = accountName;
            
            // The limit of two keeps everything after the first separator in one part: "CORP\jane"
            // gives ["CORP","jane"] and "jane@corp" gives ["jane","corp"]. A name with no
            // separator stays as the user with a null domain.
            var splitAccountName = accountName.Split(new[] { DomainSeparatorCharacter, InternetSeparatorCharacter }, 2);
            if (splitAccountName.Length > 1)
            {
                // An @ anywhere in the account name selects user@domain order; otherwise the first
                // part is the domain.
                if (accountName.Contains(InternetSeparatorCharacter.ToString()))
                {
                    user = splitAccountName[0];
                    domain = splitAccountName[1];
                }
                else
                {
                    domain = splitAccountName[0];
                    user = splitAccountName[1];
                }
            }

            return new NetworkIdentity(domain, user);
        }

        public override string ToString()
        {
            string result;
            // An empty domain is treated like null, so no leading backslash is written.
            if (!string.IsNullOrEmpty(_Domain))
            {
                result = string.Format(NetworkIdentityStringTemplate, _Domain, _User);
            }
            else
            {
                result = _User;
            }

            return result;
        }
    }
}
