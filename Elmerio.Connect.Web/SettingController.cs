/*
 * Serves the settings pages: an overview that combines the adapter LDAP settings, the LDAP user
 * list and the certificate configuration, plus edit forms for each of these. Every form has a GET
 * action that fills a view model from the remote clients and a POST action that checks ModelState
 * and makes the remote call through HandleRemoteException. The code treats a non-null result from
 * HandleRemoteException as failure. On failure the POST shows the edit view again with the
 * submitted model, and on success it redirects to Index. Access needs the General role at class
 * level, and individual actions raise it to Administrator or Manager.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines a <see cref="IdentityBrokerController"/> for editing settings.
    /// </summary>
    [ElmerioAuthorize(ElmerioRoles.General)]
    public class SettingController : IdentityBrokerController
    {
        /// <summary>
        /// Displays the settings overview.
        /// </summary>
        [HttpGet]
        [ElmerioSiteNode(SettingIndex,
                       typeof (IdentityBrokerSiteMapResources),
                       HomeIndex)]
        public async Task<ActionResult> Index()
        {
            // The three remote calls are awaited one after another, not at the same time, and none
            // of them goes through HandleRemoteException, so a failure in any of them propagates
            // out of the action.
            var adapterLdapSettings = await AdapterClient.GetAdapterEngineLdapSettingsAsync();
            // ToArray materializes the user list once, so the view can enumerate it as often as it
            // needs.
            var ldapUsers = (await SecurityClient.GetLDAPUsersAsync()).ToArray();
            var certificate = await SecurityClient.GetCertificateAsync();

            // Only EnforceSingleSchema is taken from the adapter settings. The certificate
            // configuration is passed to the view unchanged.
            return View(new SettingIndexViewInformation
                        {
                            LdapSettings = new LdapSettingsViewInformation
                                           {
                                               EnforceSingleSchema = adapterLdapSettings.EnforceSingleSchema
                                           },
                            LdapUsers = ldapUsers,
                            CertificateRemotingConfiguration = certificate
                        });
        }

        #region LDAP Settings / Users

        /// <summary>
        /// Displays a view for editing the LDAP configuration.
        /// </summary>
        [HttpGet]
        [ElmerioSiteNode(SettingEditLdapSettings,
                       typeof (IdentityBrokerSiteMapResources),
                       SettingIndex)]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        public async Task<ActionResult> EditLdapSettings()
        {
            // The edit form is seeded with the value currently stored by the adapter engine.
            var adapterLdapSettings = await AdapterClient.GetAdapterEngineLdapSettingsAsync();

            return View(new LdapSettingsViewInformation
                        {
                            EnforceSingleSchema = adapterLdapSettings.EnforceSingleSchema
                        });
        }

        /// <summary>
        /// Saves the view for editing Ldap settings.
        /// </summary>
        [HttpPost]
        [ElmerioSiteNode(SettingSaveLdapSettings,
                       typeof (IdentityBrokerSiteMapResources),
                       SettingIndex)]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        public async Task<ActionResult> SaveLdapSettings(LdapSettingsViewInformation saveViewInformation)
        {
            // The || short-circuits, so an invalid model never reaches the remote call. A valid
            // model is saved first, and a non-null error result also leads back to the form.
            if (ModelState.IsValid == false ||
                await HandleRemoteException(()
                                                    => AdapterClient.SetAdapterEngineLdapSettingsAsync(new AdapterEngineLdapSettings(saveViewInformation
                                                                                                                                     .EnforceSingleSchema))) !=
                null)
            {
                // The view name is given explicitly because this action is named SaveLdapSettings,
                // while the form to show again is EditLdapSettings.
                return View(MVC.Setting.Views.ViewNames.EditLdapSettings,
                            saveViewInformation);
            }

            // Success redirects rather than rendering, so a browser refresh does not post the
            // settings again.
            return RedirectToAction(MVC.Setting.ActionNames.Index);
        }

        #region User

        /// <summary>
        /// Displays a view for adding or updating an LDAP user.
        /// </summary>
        [HttpGet]
        [ElmerioSiteNode(LdapUserDetail,
                       typeof (IdentityBrokerSiteMapResources),
                       SettingIndex)]
        [ElmerioAuthorize(ElmerioRoles.Manager)]
        public async Task<ActionResult> AddOrUpdateLdapUser(string userName)
        {
            LdapUserInformation userInformation;
            // A null or empty userName selects add mode. Any other value is treated as an existing
            // user to edit.
            if (!string.IsNullOrEmpty(userName))
            {
                // Find & retrieve the selected user.
                var user = await SecurityClient.GetLDAPUserAsync(new[]
                                                                 {
                                                                     userName
                                                                 });
                // GetLDAPUserAsync takes an array of names, but a single user object is read back
                // here. Only its Username and AccessLevel go into the form, with EditMode set so
                // the POST updates that user.
                userInformation = new LdapUserInformation
                                  {
                                      EditMode = true,
                                      Username = user.Username,
                                      AccessLevel = user.AccessLevel
                                  };
            }
            else
            {
                // A new user always gets SetPassword, so the form asks for a password.
                userInformation = new LdapUserInformation
                                  {
                                      SetPassword = true
                                  };
            }

            // No view name is given, so MVC uses the action name AddOrUpdateLdapUser.
            return View(userInformation);
        }

        /// <summary>
        /// Registers a new LDAP user or updates an existing one.
        /// </summary>
        /// <param name="ldapUserInformation">the user.</param>
        [HttpPost]
        [ElmerioSiteNode(SettingRegisterLdapUser,
                       typeof (IdentityBrokerSiteMapResources),
                       SettingIndex)]
        [ElmerioAuthorize(ElmerioRoles.Manager)]
        public async Task<ActionResult> AddOrUpdateLdapUser(LdapUserInformation ldapUserInformation)
        {
            // Validation runs before any remote call, so an invalid form never touches the
            // security service.
            if (!ModelState.IsValid)
            {
                return View(MVC.Setting.Views.ViewNames.AddOrUpdateLdapUser,
                            ldapUserInformation);
            }

            // The whole add or update and the password step run inside one HandleRemoteException
            // call. A failure at any step skips the later steps, but the steps already done are
            // not undone. For example, a user can be added even though setting the password
            // failed.
            var error = await HandleRemoteException(async () =>
                                                          {
                                                              // In edit mode the stored user is fetched again and
                                                              // only AccessLevel is changed, so every other field
                                                              // is sent back as it was fetched.
                                                              if (ldapUserInformation.EditMode)
                                                              {
                                                                  var user = await SecurityClient.GetLDAPUserAsync(new[]
                                                                                                                   {
                                                                                                                       ldapUserInformation.Username
                                                                                                                   });
                                                                  user.AccessLevel = ldapUserInformation.AccessLevel;
                                                                  await SecurityClient.UpdateLDAPUserAsync(user);
                                                              }
                                                              else
                                                              {
                                                                  await SecurityClient.AddLDAPUserAsync(new LDAPUserRemotingConfiguration
                                                                                                        {
                                                                                                            Username = ldapUserInformation.Username,
                                                                                                            AccessLevel = ldapUserInformation.AccessLevel
                                                                                                        });
                                                              }

                                                              // Setting the password does not depend on the mode,
                                                              // so an edit with SetPassword checked also replaces
                                                              // the password.
                                                              if (ldapUserInformation.SetPassword)
                                                              {
                                                                  // The user names and passwords are parallel arrays,
                                                                  // each holding one entry that belongs to the same
                                                                  // user.
                                                                  await SecurityClient.SetLDAPPasswordAsync(new[]
                                                                                                            {
                                                                                                                ldapUserInformation.Username
                                                                                                            },
                                                                                                            new[]
                                                                                                            {
                                                                                                                ldapUserInformation.Password
                                                                                                            });
                                                              }
                                                          });

            // On failure the submitted model is shown again as it is, so EditMode and SetPassword
            // keep their posted values.
            if (error != null)
            {
                return View(MVC.Setting.Views.ViewNames.AddOrUpdateLdapUser,
                            ldapUserInformation);
            }

            return RedirectToAction(MVC.Setting.ActionNames.Index);
        }

        /// <summary>
        /// Deletes an LDAP user.
        /// </summary>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.Manager)]
        public async Task<ActionResult> DeleteLdapUser(string username)
        {
            // The delete is not wrapped in HandleRemoteException, so a remote failure propagates
            // instead of showing a view. The name is sent as a one-element array.
            await SecurityClient.DeleteLDAPUserAsync(new[]
                                                     {
                                                         username
                                                     });

            return RedirectToAction(MVC.Setting.ActionNames.Index);
        }

        #endregion

        #region Certificate

        /// <summary>
        /// Displays a view for editing Certification settings.
        /// </summary>
        [HttpGet]
        [ElmerioSiteNode(SettingEditCertificateAttributeSettings,
                       typeof (IdentityBrokerSiteMapResources),
                       SettingIndex)]
        [ElmerioAuthorize(ElmerioRoles.Manager)]
        public async Task<ActionResult> EditCertificateSettings()
        {
            // Like Index, this call is not wrapped, so a failure to read the certificate
            // propagates.
            var certificate = await SecurityClient.GetCertificateAsync();

            // Attributes holds the parsed mappings and Text holds their serialized form for the
            // editable text window. The POST reads only Text back.
            return View(new CertificateSettingsViewInformation
                        {
                            StoreLocation = certificate.StoreLocation,
                            StoreName = certificate.StoreName,
                            AttributesInformation = new AttributesInformation
                                                    {
                                                        Attributes = certificate.Attributes.ToArray(),
                                                        Text = IdentityBrokerRenderExtensions.Serialize(certificate.Attributes.ToArray())
                                                    }
                        });
        }

        /// <summary>
        /// Saves certificate settings.
        /// </summary>
        [HttpPost]
        [ElmerioSiteNode(SettingSaveCertificateAttributeSettings,
                       typeof (IdentityBrokerSiteMapResources),
                       SettingIndex)]
        [ElmerioAuthorize(ElmerioRoles.Manager)]
        public async Task<ActionResult> SaveCertificateAttributeSettings(CertificateSettingsViewInformation saveViewInformation)
        {
            // An invalid model shows the form again before anything is parsed or saved.
            if (ModelState.IsValid == false)
            {
                return View(MVC.Setting.Views.ViewNames.EditCertificateSettings,
                            saveViewInformation);
            }

            // Parse the text window.
            var mappings = IdentityBrokerRenderExtensions.Deserialize(saveViewInformation.AttributesInformation.Text)
                                                         .ToArray();

            // The mappings come only from the parsed Text, so any posted Attributes array is
            // ignored. Deserialize runs outside HandleRemoteException, so anything it throws is
            // not caught here.
            var certificateConfiguration = new CertificateRemotingConfiguration
                                           {
                                               StoreLocation = saveViewInformation.StoreLocation,
                                               StoreName = saveViewInformation.StoreName,
                                               Attributes = mappings
                                           };

            // Attempt to update the certificate settings.
            if (await HandleRemoteException(() => SecurityClient.UpdateCertificateAsync(certificateConfiguration)) != null)
            {
                // On failure, Attributes and Text are rebuilt from the parsed mappings, so the
                // form shows the serialized form of what was parsed rather than the text exactly
                // as typed.
                saveViewInformation.AttributesInformation = new AttributesInformation
                                                            {
                                                                Attributes = mappings,
                                                                Text = IdentityBrokerRenderExtensions.Serialize(mappings)
                                                            };
                return View(MVC.Setting.Views.ViewNames.EditCertificateSettings,
                            saveViewInformation);
            }

            // Like the other saves, success redirects to the settings overview.
            return RedirectToAction(MVC.Setting.ActionNames.Index);
        }

        #endregion

        #endregion
    }
}
