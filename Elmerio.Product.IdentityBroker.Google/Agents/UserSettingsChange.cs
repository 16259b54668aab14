/*
 * Holds, in read-only form, one user's requested mail-setting changes, built once from the
 * exported entity's values. Lists become arrays, flags become plain bools and texts become
 * strings, through Flag and Text. Each settings group (web clip, forwarding, POP, IMAP, vacation,
 * signature, language, general) pairs an Update flag with its values. A reader can therefore see
 * whether a group was requested apart from what its values are. After construction nothing
 * changes, since every property is get-only.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// The changes to write to one user's mail settings: what to add and remove, and which
    /// settings to send with which values.
    /// </summary>
    public class UserSettingsChange
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettingsChange"/> class from the
        /// values of the exported entity; a missing value is empty or false.
        /// </summary>
        public UserSettingsChange(StringValue username,
            IEnumerable<string> labelsToCreate, IEnumerable<string> labelsToDelete,
            IEnumerable<UserSendAs> sendAsToCreate,
            bool updateWebClipSetting, BooleanValue webClipEnabled,
            bool updateForwardingSettings, BooleanValue forwardingEnabled, StringValue forwardTo, StringValue forwardAction,
            bool updatePopSettings, BooleanValue popEnabled, StringValue popEnableFor, StringValue popAction,
            bool updateImapSettings, BooleanValue imapEnabled,
            bool updateVacationSettings, BooleanValue vacationEnabled, StringValue vacationSubject, StringValue vacationMessage, BooleanValue vacationContactsOnly, BooleanValue vacationDomainOnly, DateTime? vacationStartDate, DateTime? vacationEndDate,
            bool updateSignatureSetting, StringValue signature,
            bool updateLanguageSetting, StringValue language,
            IEnumerable<string> delegatesToAdd, IEnumerable<string> delegatesToDelete,
            bool updateGlobalSettings, StringValue pageSize, BooleanValue shortcuts, BooleanValue arrows, BooleanValue snippets, BooleanValue unicode)
        {
            // The username is the only required input; every other argument may be null and falls
            // back to a default below.
            if (username == null)
            {
                throw new ArgumentNullException("username");
            }

            this.Username = username.Value;
            // ToArray copies the caller's sequence, so later changes to it do not reach this
            // object, and a null list becomes an empty array. Consumers can loop over Labels,
            // RemoveLabels, SendAs, Delegates and RemoveDelegates without null checks.
            this.Labels = (labelsToCreate ?? Enumerable.Empty<string>()).ToArray();
            this.RemoveLabels = (labelsToDelete ?? Enumerable.Empty<string>()).ToArray();
            this.SendAs = (sendAsToCreate ?? Enumerable.Empty<UserSendAs>()).ToArray();
            this.UpdateWebClipEnabled = updateWebClipSetting;
            // Flag turns a missing BooleanValue and a false one alike into false, so
            // WebClipEnabled alone cannot tell them apart. Only the separate UpdateWebClipEnabled
            // records whether this group was requested. The same holds for every flag below.
            this.WebClipEnabled = Flag(webClipEnabled);
            this.UpdateForwarding = updateForwardingSettings;
            this.ForwardingEnabled = Flag(forwardingEnabled);
            this.ForwardTo = Text(forwardTo);
            this.ForwardAction = Text(forwardAction);
            this.UpdatePop = updatePopSettings;
            this.PopEnabled = Flag(popEnabled);
            this.PopEnableFor = Text(popEnableFor);
            this.PopAction = Text(popAction);
            this.UpdateImap = updateImapSettings;
            this.ImapEnabled = Flag(imapEnabled);
            this.UpdateVacation = updateVacationSettings;
            this.VacationEnabled = Flag(vacationEnabled);
            this.VacationSubject = Text(vacationSubject);
            this.VacationMessage = Text(vacationMessage);
            this.VacationContactsOnly = Flag(vacationContactsOnly);
            this.VacationDomainOnly = Flag(vacationDomainOnly);
            // The vacation dates are kept as given, null included; unlike flags and texts they
            // pass through no conversion.
            this.VacationStartDate = vacationStartDate;
            this.VacationEndDate = vacationEndDate;
            this.UpdateSignature = updateSignatureSetting;
            this.Signature = Text(signature);
            this.UpdateLanguage = updateLanguageSetting;
            this.Language = Text(language);
            this.Delegates = (delegatesToAdd ?? Enumerable.Empty<string>()).ToArray();
            this.RemoveDelegates = (delegatesToDelete ?? Enumerable.Empty<string>()).ToArray();
            this.UpdateGeneralSettings = updateGlobalSettings;
            // PageSize stays text as given and is not parsed here, so a non-numeric value is
            // carried through unchanged.
            this.PageSize = Text(pageSize);
            this.Shortcuts = Flag(shortcuts);
            this.Arrows = Flag(arrows);
            this.Snippets = Flag(snippets);
            this.Unicode = Flag(unicode);
        }

        /// <summary>
        /// All properties are set only in the constructor, so an instance can be shared once built.
        /// </summary>
        public string Username { get; }
        public string[] Labels { get; }
        public string[] RemoveLabels { get; }
        public UserSendAs[] SendAs { get; }
        public bool UpdateWebClipEnabled { get; }
        public bool WebClipEnabled { get; }
        public bool UpdateForwarding { get; }
        public bool ForwardingEnabled { get; }
        public string ForwardTo { get; }
        public string ForwardAction { get; }
        public bool UpdatePop { get; }
        public bool PopEnabled { get; }
        public string PopEnableFor { get; }
        public string PopAction { get; }
        public bool UpdateImap { get; }
        public bool ImapEnabled { get; }
        public bool UpdateVacation { get; }
        public bool VacationEnabled { get; }
        public string VacationSubject { get; }
        public string VacationMessage { get; }
        public bool VacationContactsOnly { get; }
        public bool VacationDomainOnly { get; }
        public DateTime? VacationStartDate { get; }
        public DateTime? VacationEndDate { get; }
        public bool UpdateSignature { get; }
        public string Signature { get; }
        public bool UpdateLanguage { get; }
        public string Language { get; }
        public string[] Delegates { get; }
        public string[] RemoveDelegates { get; }
        public bool UpdateGeneralSettings { get; }
        public string PageSize { get; }
        public bool Shortcuts { get; }
        public bool Arrows { get; }
        public bool Snippets { get; }
        public bool Unicode { get; }

        /// <summary>
        /// A null value gives false; otherwise the wrapped bool is returned as is.
        /// </summary>
        private static bool Flag(BooleanValue value)
        {
            return value != null && value.Value;
        }

        /// <summary>
        /// A null value gives null, not an empty string, so a missing text stays distinguishable
        /// from an empty one.
        /// </summary>
        private static string Text(StringValue value)
        {
            return value == null ? null : value.Value;
        }
    }
}
