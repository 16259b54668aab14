/*
 * Builds a new connector entity for a Google user's settings by merging a UserSettings object with
 * selected fields from an existing entity. Each field goes through one SetValue call that takes
 * the schema, the field, a condition and a delegate producing the typed value. Username, labels,
 * send-as, forwarding, POP, IMAP, vacation and signature come from UserSettings. Web clip,
 * language, delegates, page size, shortcuts, arrows, snippets and unicode are copied from the
 * original entity only when it contains them. Send-as entries are turned into XML strings by a
 * shared UserSendAsAdapter.
 */
using System;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
	public class UserSettingsEntityAdapter
	{
		/// <summary>
		/// Schema passed to every SetValue call; it is set once in the constructor and must not be
		/// null.
		/// </summary>
		private readonly IEntitySchema _Schema;

		public UserSettingsEntityAdapter(IEntitySchema schema)
		{
			if (schema == null) throw new ArgumentNullException("schema");
			_Schema = schema;
		}

		public IConnectorEntity Transform(IConnectorEntity originalEntity, UserSettings userSettings)
		{
			if (originalEntity == null) throw new ArgumentNullException("originalEntity");
			if (userSettings == null) throw new ArgumentNullException("userSettings");

			// A fresh entity is built rather than changing originalEntity, which is only read from
			// below.
			IConnectorEntity ent = new ConnectorEntity();

			// Only a username if we are setting it explicitly.
			ent.SetValue(_Schema, GoogleUserSettingsFields.UsernameField, userSettings.Username != null, () => (StringValue)userSettings.Username);

			// Set the individual labels.
			ent.SetValue(_Schema, GoogleUserSettingsFields.LabelsField, userSettings.Labels != null && userSettings.Labels.Any(), () =>
				new MultiValue<StringValue> { Value = (from l in userSettings.Labels select (StringValue)l).ToArray() });

			// Set the send as's.
			ent.SetValue(_Schema, GoogleUserSettingsFields.SendAsField, userSettings.SendAs != null && userSettings.SendAs.Any(), () =>
				new MultiValue<StringValue> { Value = (from s in userSettings.SendAs select (StringValue)SendAsAdapter.Transform(s)).ToArray() });

			// Set the rest of the stuff.
			ent.SetValue(_Schema, GoogleUserSettingsFields.WebClipEnabledField, originalEntity.Contains(GoogleUserSettingsFields.WebClipEnabledField),
				() => originalEntity.GetValue<BooleanValue>(GoogleUserSettingsFields.WebClipEnabledField));
			// Forwarding and vacation flags use true as their condition, so a false value is
			// offered as well. POP and IMAP instead use their own flag as the condition, so for
			// them only a true value is supplied.
			ent.SetValue(_Schema, GoogleUserSettingsFields.ForwardingEnabledField, true, () => (BooleanValue)userSettings.ForwardingEnabled);
			ent.SetValue(_Schema, GoogleUserSettingsFields.ForwardToField, userSettings.ForwardTo != null, () => (StringValue)userSettings.ForwardTo);
			ent.SetValue(_Schema, GoogleUserSettingsFields.ForwardActionField, userSettings.ForwardAction != null, () => (StringValue)userSettings.ForwardAction);
			ent.SetValue(_Schema, GoogleUserSettingsFields.PopEnabledField, userSettings.PopEnabled, () => (BooleanValue)userSettings.PopEnabled);
			ent.SetValue(_Schema, GoogleUserSettingsFields.PopEnableForField, userSettings.PopEnableFor != null, () => (StringValue)userSettings.PopEnableFor);
			ent.SetValue(_Schema, GoogleUserSettingsFields.PopActionField, userSettings.PopAction != null, () => (StringValue)userSettings.PopAction);
			ent.SetValue(_Schema, GoogleUserSettingsFields.ImapEnabledField, userSettings.ImapEnabled, () => (BooleanValue)userSettings.ImapEnabled);
			ent.SetValue(_Schema, GoogleUserSettingsFields.VacationEnabledField, true, () => (BooleanValue)userSettings.VacationEnabled);
			// Vacation subject and message also need VacationEnabled; for example, a disabled
			// vacation with the subject "Away" makes this condition false.
			ent.SetValue(_Schema, GoogleUserSettingsFields.VacationSubjectField, userSettings.VacationEnabled && userSettings.VacationSubject != null, () => (StringValue)userSettings.VacationSubject);
			ent.SetValue(_Schema, GoogleUserSettingsFields.VacationMessageField, userSettings.VacationEnabled && userSettings.VacationMessage != null, () => (StringValue)userSettings.VacationMessage);
			ent.SetValue(_Schema, GoogleUserSettingsFields.VacationContactsOnlyField, userSettings.VacationEnabled, () => (BooleanValue)userSettings.VacationContactsOnly);
			ent.SetValue(_Schema, GoogleUserSettingsFields.VacationDomainOnlyField, userSettings.VacationEnabled, () => (BooleanValue)userSettings.VacationDomainOnly);
			// HasValue is part of the condition because reading .Value on an empty nullable throws
			// InvalidOperationException.
			ent.SetValue(_Schema, GoogleUserSettingsFields.VacationStartDateField, userSettings.VacationEnabled && userSettings.VacationStartDate.HasValue, () => (DateValue)userSettings.VacationStartDate.Value);
			ent.SetValue(_Schema, GoogleUserSettingsFields.VacationEndDateField, userSettings.VacationEnabled && userSettings.VacationEndDate.HasValue, () => (DateValue)userSettings.VacationEndDate.Value);
			ent.SetValue(_Schema, GoogleUserSettingsFields.SignatureField, userSettings.Signature != null, () => (StringValue)userSettings.Signature);
			// These fields have no counterpart in UserSettings, so they are carried over from
			// originalEntity when present. GetValue is typed per field, for example delegates as a
			// multi-value of strings and page size as a string.
			ent.SetValue(_Schema, GoogleUserSettingsFields.LanguageField, originalEntity.Contains(GoogleUserSettingsFields.LanguageField), () => originalEntity.GetValue<StringValue>(GoogleUserSettingsFields.LanguageField));
			ent.SetValue(_Schema, GoogleUserSettingsFields.DelegatesField, originalEntity.Contains(GoogleUserSettingsFields.DelegatesField), () => originalEntity.GetValue<MultiValue<StringValue>>(GoogleUserSettingsFields.DelegatesField));
			ent.SetValue(_Schema, GoogleUserSettingsFields.PageSizeField, originalEntity.Contains(GoogleUserSettingsFields.PageSizeField), () => originalEntity.GetValue<StringValue>(GoogleUserSettingsFields.PageSizeField));
			ent.SetValue(_Schema, GoogleUserSettingsFields.ShortcutsField, originalEntity.Contains(GoogleUserSettingsFields.ShortcutsField), () => originalEntity.GetValue<BooleanValue>(GoogleUserSettingsFields.ShortcutsField));
			ent.SetValue(_Schema, GoogleUserSettingsFields.ArrowsField, originalEntity.Contains(GoogleUserSettingsFields.ArrowsField), () => originalEntity.GetValue<BooleanValue>(GoogleUserSettingsFields.ArrowsField));
			ent.SetValue(_Schema, GoogleUserSettingsFields.SnippetsField, originalEntity.Contains(GoogleUserSettingsFields.SnippetsField), () => originalEntity.GetValue<BooleanValue>(GoogleUserSettingsFields.SnippetsField));
			ent.SetValue(_Schema, GoogleUserSettingsFields.UnicodeField, originalEntity.Contains(GoogleUserSettingsFields.UnicodeField), () => originalEntity.GetValue<BooleanValue>(GoogleUserSettingsFields.UnicodeField));

			return ent;
		}

		/// <summary>
		/// One shared adapter instance serves every Transform call and turns each UserSendAs into
		/// the XML string that UserSendAsFactory parses back.
		/// </summary>
		private static readonly IValueAdapter<string, UserSendAs> SendAsAdapter = new UserSendAsAdapter();
	}
}
