using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OpenIdConnect;
using Owin;
using System;
using System.Configuration;
using System.IdentityModel.Tokens;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides the startup classes for the owin constructions.
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Settings.
        /// </summary>
        private static readonly string AuthorizeSetting = ConfigurationManager.AppSettings["ui:AuthorizeSetting"];

        /// <summary>
        /// The client identifier is the ID you used to setup your web application in Azure AD.
        /// </summary>
        private static readonly string ClientId = ConfigurationManager.AppSettings["ui:ClientId"];

        /// <summary>
        /// The Azure Active Directory instance.
        /// </summary>
        private static readonly string AadInstance = ConfigurationManager.AppSettings["ui:AADInstance"];

        /// <summary>
        /// The tenant identifier
        /// </summary>
        private static readonly string TenantId = ConfigurationManager.AppSettings["ui:TenantId"];

        /// <summary>
        /// Gets the post logout redirect URI.
        /// </summary>
        private static readonly string PostLogoutRedirectUri = ConfigurationManager.AppSettings["ui:PostLogoutRedirectUri"];

        /// <summary>
        /// Gets the authority.
        /// </summary>
        private static readonly string Authority = string.Concat(AadInstance, TenantId);

        /// <summary>
        /// The open identifier name.
        /// </summary>
        private const string OpenIdName = "OpenId";

        /// <summary>
        /// Configures the authentication.
        /// </summary>
        /// <param name="app">The application.</param>
        private void ConfigureAuth(IAppBuilder app)
        {
            // OpenID Connect is enabled only when the setting is exactly "OpenId", with
            // case-sensitive matching. Any other value, or a missing setting, leaves the pipeline
            // with no authentication middleware.
            if (!string.IsNullOrEmpty(AuthorizeSetting) && string.Equals(AuthorizeSetting, OpenIdName, StringComparison.InvariantCulture))
            {
                // The shared settings are updated so the rest of the application knows that OpenId
                // is in use.
                ElmerioAuthorizeSettings.Instance.AuthorizeSetting = ElmerioAuthorizeSetting.OpenId;

                // The sign-in type must be the cookie type so that the identity from OpenID
                // Connect is stored in the cookie session.
                app.SetDefaultSignInAsAuthenticationType(CookieAuthenticationDefaults.AuthenticationType);

                // The cookie middleware is registered before OpenID Connect, so on later requests
                // it restores the session without another round trip.
                app.UseCookieAuthentication(new CookieAuthenticationOptions());
                app.UseOpenIdConnectAuthentication(
                    new OpenIdConnectAuthenticationOptions
                    {
                        ClientId = ClientId,
                        Authority = Authority,
                        PostLogoutRedirectUri = PostLogoutRedirectUri,
                        TokenValidationParameters = new TokenValidationParameters
                        {
                            SaveSigninToken = true,
                            ValidateIssuer = true,
                            RoleClaimType = "roles"
                        },
                    });
            }
        }

        /// <summary>
        /// Configure OWIN.
        /// </summary>
        /// <param name="app">The application.</param>
        public void Configuration(IAppBuilder app)
        {
            this.ConfigureAuth(app);
        }
    }
}
