/*
 * Immutable carrier of one user's mail settings. The constructor assigns each argument to a
 * get-only property, and nothing changes after that; no checks or defaults are applied.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The mail settings of one user, as read from the mail settings service.
    /// </summary>
    public class UserSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettings"/> class.
        /// </summary>
        public UserSettings(string username, IEnumerable<string> labels, IEnumerable<UserSendAs> sendAs,
            bool forwardingEnabled, string forwardTo, string forwardAction,
            bool popEnabled, string popEnableFor, string popAction,
            bool imapEnabled,
            bool vacationEnabled, string vacationSubject, string vacationMessage, bool vacationContactsOnly, bool vacationDomainOnly, DateTime? vacationStartDate, DateTime? vacationEndDate,
            string signature,
            IEnumerable<string> delegates)
        {
            // Arguments are stored as given: null is accepted for every reference, and the
            // sequences are kept as the same objects, not copied, so a caller that changes such a
            // list changes these settings too.
            this.Username = username;
            this.Labels = labels;
            this.SendAs = sendAs;
            this.ForwardingEnabled = forwardingEnabled;
            this.ForwardTo = forwardTo;
            this.ForwardAction = forwardAction;
            this.PopEnabled = popEnabled;
            this.PopEnableFor = popEnableFor;
            this.PopAction = popAction;
            this.ImapEnabled = imapEnabled;
            this.VacationEnabled = vacationEnabled;
            this.VacationSubject = vacationSubject;
            this.VacationMessage = vacationMessage;
            this.VacationContactsOnly = vacationContactsOnly;
            this.VacationDomainOnly = vacationDomainOnly;
            this.VacationStartDate = vacationStartDate;
            this.VacationEndDate = vacationEndDate;
            this.Signature = signature;
            this.Delegates = delegates;
        }

        public string Username { get; }
        /// <summary>
        /// Labels, SendAs and Delegates keep the caller's sequence, so a lazily evaluated query is
        /// run again on every enumeration.
        /// </summary>
        public IEnumerable<string> Labels { get; }
        public IEnumerable<UserSendAs> SendAs { get; }
        /// <summary>
        /// The enabled flags are independent of their detail fields: ForwardingEnabled can be false
        /// while ForwardTo still holds a value, because the constructor does not relate them.
        /// </summary>
        public bool ForwardingEnabled { get; }
        public string ForwardTo { get; }
        public string ForwardAction { get; }
        public bool PopEnabled { get; }
        public string PopEnableFor { get; }
        public string PopAction { get; }
        public bool ImapEnabled { get; }
        public bool VacationEnabled { get; }
        public string VacationSubject { get; }
        public string VacationMessage { get; }
        public bool VacationContactsOnly { get; }
        public bool VacationDomainOnly { get; }
        /// <summary>
        /// Null start and end dates are allowed whether or not VacationEnabled is set.
        /// </summary>
        public DateTime? VacationStartDate { get; }
        public DateTime? VacationEndDate { get; }
        public string Signature { get; }
        public IEnumerable<string> Delegates { get; }
    }
}
