/*
 * Compares an original and an exported user-settings entity and turns what differs into one
 * UserSettingsChange. The label, delegate and send-as lists are compared as sets. Single-value
 * fields go through ShouldUpdateField one at a time and are combined into one update flag per
 * settings group. The original entity only decides what changed; every value placed in the change
 * is read from the exported entity. The schema given to the constructor limits which single-value
 * fields can count as changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    public class UserSettingsEntityMapper
    {
        #region Constructors

        /// <summary>
        /// The schema is kept for ShouldUpdateField, so a field the schema lacks can never mark its
        /// group for update.
        /// </summary>
        public UserSettingsEntityMapper(IEntitySchema schema)
        {
            if (schema == null) throw new ArgumentNullException("schema");

            _Schema = schema;
        }

        #endregion

        #region Implementation

        public UserSettingsChange MapEntity(IConnectorEntity originalEntity, IConnectorEntity exportedEntity)
        {
            if (originalEntity == null) throw new ArgumentNullException("originalEntity");
            if (exportedEntity == null) throw new ArgumentNullException("exportedEntity");

            // A null from GetMultiValuesOrDefault is treated as an empty list, so a side without
            // the labels field behaves as if it had no labels. Each value must implement
            // IConvertible or the cast throws InvalidCastException. Strings are built with the
            // invariant culture so the comparison does not depend on the current culture.
            var originalLabels = (from v in originalEntity.GetMultiValuesOrDefault(GoogleUserSettingsFields.LabelsField) ?? Enumerable.Empty<IValue>()
                           let c = ((IConvertible) v).ToString(CultureInfo.InvariantCulture)
                           select c).ToArray();
            var exportedLabels = (from v in exportedEntity.GetMultiValuesOrDefault(GoogleUserSettingsFields.LabelsField) ?? Enumerable.Empty<IValue>()
                 let v2 = ((IConvertible)v).ToString(CultureInfo.InvariantCulture)
                 select v2).ToArray();

            // Except is a set difference that also drops duplicates and ignores case. For example,
            // exported {"Work","work","Home"} and original {"HOME"} give create {"Work"} and
            // delete nothing.
            var labelsToCreate = exportedLabels.Except(originalLabels, StringComparer.InvariantCultureIgnoreCase).ToArray();
            var labelsToDelete = originalLabels.Except(exportedLabels, StringComparer.InvariantCultureIgnoreCase).ToArray();

            // Each send-as string is parsed by the shared factory and keyed by Name. ToDictionary
            // throws ArgumentException if two entries on one side share a Name. The default string
            // comparer is case-sensitive, unlike the comparer used for labels and delegates.
            IDictionary<string, UserSendAs> originalSendAs = (from v in originalEntity.GetMultiValuesOrDefault(GoogleUserSettingsFields.SendAsField) ?? Enumerable.Empty<IValue>()
                          let c = SendAsFactory.CreateComponent(((IConvertible) v).ToString(CultureInfo.InvariantCulture))
                          select c).ToDictionary(sa => sa.Name);
            IDictionary<string, UserSendAs> exportedSendAs = (from v in exportedEntity.GetMultiValuesOrDefault(GoogleUserSettingsFields.SendAsField) ?? Enumerable.Empty<IValue>()
                          let c = SendAsFactory.CreateComponent(((IConvertible) v).ToString(CultureInfo.InvariantCulture))
                          select c).ToDictionary(sa => sa.Name);

            // An entry is created only when its Name is absent from the original. If the Name
            // exists on both sides, the entry is left out even when its other parts differ.
            // Entries only in the original produce nothing. Example: original {a} and exported {a,
            // b} give {b}; original {a, b} and exported {a} give an empty array.
            var sendAsToCreate = (from pair in exportedSendAs where !originalSendAs.ContainsKey(pair.Key) select pair.Value).ToArray();

            var updateWebClipSetting = ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.WebClipEnabledField);

            // Each group flag ORs its fields, so one changed field resends the whole group. The ||
            // operator stops at the first true, so later fields in the group are not compared.
            // Example: if only ForwardToField differs, the flag is true, and forwardingEnabled,
            // forwardTo and forwardAction are all taken from the exported entity.
            var updateForwardingSettings = ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.ForwardingEnabledField)
                                           || ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.ForwardToField)
                                           || ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.ForwardActionField);

            var updatePopSettings = ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.PopEnabledField)
                                    || ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.PopEnableForField)
                                    || ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.PopActionField);

            var updateImapSettings = ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.ImapEnabledField);

            var updateVacationSettings = ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.VacationEnabledField)
                                         || ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.VacationSubjectField)
                                         || ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.VacationMessageField)
                                         || ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.VacationContactsOnlyField)
                                         || ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.VacationDomainOnlyField)
                                         || ShouldUpdateField<DateValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.VacationStartDateField)
                                         || ShouldUpdateField<DateValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.VacationEndDateField);

            var updateSignatureSetting = ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.SignatureField);

            var updateLanguageSetting = ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.LanguageField);

            // Delegates are read the same way as labels: a null list becomes empty and each value
            // goes through IConvertible with the invariant culture.
            var originalDelegates = (from v in originalEntity.GetMultiValuesOrDefault(GoogleUserSettingsFields.DelegatesField) ?? Enumerable.Empty<IValue>()
                             let c = ((IConvertible) v).ToString(CultureInfo.InvariantCulture)
                             select c).ToArray();
            var exportedDelegates = (from v in exportedEntity.GetMultiValuesOrDefault(GoogleUserSettingsFields.DelegatesField) ?? Enumerable.Empty<IValue>()
                 let v2 = ((IConvertible)v).ToString(CultureInfo.InvariantCulture)
                 select v2).ToArray();

            // Add holds what is exported but not in the original; delete holds the reverse. A
            // delegate present in both, differing only by case, appears in neither.
            var delegatesToAdd = exportedDelegates.Except(originalDelegates, StringComparer.InvariantCultureIgnoreCase).ToArray();
            var delegatesToDelete = originalDelegates.Except(exportedDelegates, StringComparer.InvariantCultureIgnoreCase).ToArray();

            // Page size is compared and later read as a StringValue, and the other four fields in
            // this group as BooleanValue.
            var updateGlobalSettings = ShouldUpdateField<StringValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.PageSizeField)
                                       || ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.ShortcutsField)
                                       || ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.ArrowsField)
                                       || ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.SnippetsField)
                                       || ShouldUpdateField<BooleanValue>(originalEntity, exportedEntity, GoogleUserSettingsFields.UnicodeField);

            // Values are read for every field whatever the flags say; only the flags tell which
            // groups changed. The username is read with GetValue, while the other single values
            // use GetValueOrDefault. Vacation dates are checked with Contains first, so an absent
            // date becomes null instead of converting a default DateValue to DateTime.
            return new UserSettingsChange
                (
                    username: exportedEntity.GetValue<StringValue>(GoogleUserSettingsFields.UsernameField),

                    labelsToCreate: labelsToCreate,
                    labelsToDelete: labelsToDelete,

                    sendAsToCreate: sendAsToCreate,

                    updateWebClipSetting: updateWebClipSetting,
                    webClipEnabled: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.WebClipEnabledField),

                    updateForwardingSettings: updateForwardingSettings,
                    forwardingEnabled: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.ForwardingEnabledField),
                    forwardTo: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.ForwardToField),
                    forwardAction: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.ForwardActionField),

                    updatePopSettings: updatePopSettings,
                    popEnabled: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.PopEnabledField),
                    popEnableFor: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.PopEnableForField),
                    popAction: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.PopActionField),

                    updateImapSettings: updateImapSettings,
                    imapEnabled: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.ImapEnabledField),

                    updateVacationSettings: updateVacationSettings,
                    vacationEnabled: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.VacationEnabledField),
                    vacationSubject: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.VacationSubjectField),
                    vacationMessage: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.VacationMessageField),
                    vacationContactsOnly: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.VacationContactsOnlyField),
                    vacationDomainOnly: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.VacationDomainOnlyField),
                    vacationStartDate: exportedEntity.Contains(GoogleUserSettingsFields.VacationStartDateField) ? (DateTime?) exportedEntity.GetValueOrDefault<DateValue>(GoogleUserSettingsFields.VacationStartDateField) : default(DateTime?),
                    vacationEndDate: exportedEntity.Contains(GoogleUserSettingsFields.VacationEndDateField) ? (DateTime?) exportedEntity.GetValueOrDefault<DateValue>(GoogleUserSettingsFields.VacationEndDateField) : default(DateTime?),

                    updateSignatureSetting: updateSignatureSetting,
                    signature: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.SignatureField),

                    updateLanguageSetting: updateLanguageSetting,
                    language: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.LanguageField),

                    delegatesToAdd: delegatesToAdd,
                    delegatesToDelete: delegatesToDelete,

                    updateGlobalSettings: updateGlobalSettings,
                    pageSize: exportedEntity.GetValueOrDefault<StringValue>(GoogleUserSettingsFields.PageSizeField),
                    shortcuts: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.ShortcutsField),
                    arrows: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.ArrowsField),
                    snippets: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.SnippetsField),
                    unicode: exportedEntity.GetValueOrDefault<BooleanValue>(GoogleUserSettingsFields.UnicodeField)
                );
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Assigned once in the constructor and read only by ShouldUpdateField.
        /// </summary>
        private readonly IEntitySchema _Schema;
        /// <summary>
        /// Static, so one factory instance parses the send-as strings for every mapper.
        /// </summary>
        private static readonly IPlugInFactory<UserSendAs, string> SendAsFactory = new UserSendAsFactory();

        /// <summary>
        /// Returns false at once when the schema lacks the field, whatever either entity holds.
        /// Otherwise it returns true when the field is present on only one side, or when the two
        /// values differ by object.Equals. Example: a language field present in the original but
        /// missing from the export gives true; "en" on both sides gives false.
        /// </summary>
        private bool ShouldUpdateField<TValue>(IConnectorEntity originalEntity, IConnectorEntity exportedEntity, GroupedNameValueCollectionKey field)
            where TValue : IValue
        {
            return _Schema.ContainsKey(field)
                    &&
                   (originalEntity.Contains(field) != exportedEntity.Contains(field) || !Equals(originalEntity.GetValueOrDefault<TValue>(field), exportedEntity.GetValueOrDefault<TValue>(field)));
        }
        #endregion
    }
}
