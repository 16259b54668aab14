/*
 * Declares a private enum inside GoogleAgent that names three kinds of retry. Being private and
 * nested, it can only be used within the GoogleAgent partial class.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Concurrent;
    using System.Net.Http;

    using Google.Apis.Admin.Directory.directory_v1;
    using Google.Apis.Admin.Directory.directory_v1.Data;
    using Google.Apis.Groupssettings.v1;
    using Google.Apis.Groupssettings.v1.Data;
    using Google.Apis.Calendar.v3.Data;
    using Google.Apis.Calendar.v3;
    using Google.Apis.Auth.OAuth2;
    using System.Security.Cryptography.X509Certificates;
    using Google.Apis.Auth.OAuth2.Responses;
    using Google.Apis.Requests;
    public partial class GoogleAgent : IGoogleAgent
    {
        private enum RetryType
        {
            /// <summary>
            /// None is the zero value, so an unset RetryType field or default(RetryType) reads as
            /// None.
            /// </summary>
            None = 0,
            Regular = 1,
            NewClient = 2,
        }
    }
}
