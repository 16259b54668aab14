namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields of a user's mail settings.
    /// </summary>
    public static class GoogleUserSettingsFields
    {
        /// <summary>The field Arrows.</summary>
        public static readonly GroupedNameValueCollectionKey ArrowsField = new GroupedNameValueCollectionKey("Arrows");

        /// <summary>The field Delegates.</summary>
        public static readonly GroupedNameValueCollectionKey DelegatesField = new GroupedNameValueCollectionKey("Delegates");

        /// <summary>The field ForwardAction.</summary>
        public static readonly GroupedNameValueCollectionKey ForwardActionField = new GroupedNameValueCollectionKey("ForwardAction");

        /// <summary>The field ForwardTo.</summary>
        public static readonly GroupedNameValueCollectionKey ForwardToField = new GroupedNameValueCollectionKey("ForwardTo");

        /// <summary>The field ForwardingEnabled.</summary>
        public static readonly GroupedNameValueCollectionKey ForwardingEnabledField = new GroupedNameValueCollectionKey("ForwardingEnabled");

        /// <summary>The field ImapEnabled.</summary>
        public static readonly GroupedNameValueCollectionKey ImapEnabledField = new GroupedNameValueCollectionKey("ImapEnabled");

        /// <summary>The field Labels.</summary>
        public static readonly GroupedNameValueCollectionKey LabelsField = new GroupedNameValueCollectionKey("Labels");

        /// <summary>The field Language.</summary>
        public static readonly GroupedNameValueCollectionKey LanguageField = new GroupedNameValueCollectionKey("Language");

        /// <summary>The field PageSize.</summary>
        public static readonly GroupedNameValueCollectionKey PageSizeField = new GroupedNameValueCollectionKey("PageSize");

        /// <summary>The field PopAction.</summary>
        public static readonly GroupedNameValueCollectionKey PopActionField = new GroupedNameValueCollectionKey("PopAction");

        /// <summary>The field PopEnableFor.</summary>
        public static readonly GroupedNameValueCollectionKey PopEnableForField = new GroupedNameValueCollectionKey("PopEnableFor");

        /// <summary>The field PopEnabled.</summary>
        public static readonly GroupedNameValueCollectionKey PopEnabledField = new GroupedNameValueCollectionKey("PopEnabled");

        /// <summary>The field SendAs.</summary>
        public static readonly GroupedNameValueCollectionKey SendAsField = new GroupedNameValueCollectionKey("SendAs");

        /// <summary>The field Shortcuts.</summary>
        public static readonly GroupedNameValueCollectionKey ShortcutsField = new GroupedNameValueCollectionKey("Shortcuts");

        /// <summary>The field Signature.</summary>
        public static readonly GroupedNameValueCollectionKey SignatureField = new GroupedNameValueCollectionKey("Signature");

        /// <summary>The field Snippets.</summary>
        public static readonly GroupedNameValueCollectionKey SnippetsField = new GroupedNameValueCollectionKey("Snippets");

        /// <summary>The field Unicode.</summary>
        public static readonly GroupedNameValueCollectionKey UnicodeField = new GroupedNameValueCollectionKey("Unicode");

        /// <summary>The field Username.</summary>
        public static readonly GroupedNameValueCollectionKey UsernameField = new GroupedNameValueCollectionKey("Username");

        /// <summary>The field VacationContactsOnly.</summary>
        public static readonly GroupedNameValueCollectionKey VacationContactsOnlyField = new GroupedNameValueCollectionKey("VacationContactsOnly");

        /// <summary>The field VacationDomainOnly.</summary>
        public static readonly GroupedNameValueCollectionKey VacationDomainOnlyField = new GroupedNameValueCollectionKey("VacationDomainOnly");

        /// <summary>The field VacationEnabled.</summary>
        public static readonly GroupedNameValueCollectionKey VacationEnabledField = new GroupedNameValueCollectionKey("VacationEnabled");

        /// <summary>The field VacationEndDate.</summary>
        public static readonly GroupedNameValueCollectionKey VacationEndDateField = new GroupedNameValueCollectionKey("VacationEndDate");

        /// <summary>The field VacationMessage.</summary>
        public static readonly GroupedNameValueCollectionKey VacationMessageField = new GroupedNameValueCollectionKey("VacationMessage");

        /// <summary>The field VacationStartDate.</summary>
        public static readonly GroupedNameValueCollectionKey VacationStartDateField = new GroupedNameValueCollectionKey("VacationStartDate");

        /// <summary>The field VacationSubject.</summary>
        public static readonly GroupedNameValueCollectionKey VacationSubjectField = new GroupedNameValueCollectionKey("VacationSubject");

        /// <summary>The field WebClipEnabled.</summary>
        public static readonly GroupedNameValueCollectionKey WebClipEnabledField = new GroupedNameValueCollectionKey("WebClipEnabled");

        /// <summary>The fields read from the forwarding settings.</summary>
        public static readonly GroupedNameValueCollectionKey[] ForwardingFields = { ForwardingEnabledField, ForwardToField, ForwardActionField };

        /// <summary>The fields read from the pop settings.</summary>
        public static readonly GroupedNameValueCollectionKey[] PopFields = { PopEnabledField, PopEnableForField, PopActionField };

        /// <summary>The fields read from the vacation settings.</summary>
        public static readonly GroupedNameValueCollectionKey[] VacationFields = { VacationEnabledField, VacationSubjectField, VacationMessageField, VacationContactsOnlyField, VacationDomainOnlyField, VacationStartDateField, VacationEndDateField };
    }
}
