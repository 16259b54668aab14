/*
 * Builds the LDAP search-result entry for one change log item, with attributes chosen by the
 * search request's attribute selection. The constructor maps each supported attribute name to a
 * method that writes that attribute into a dictionary made for each entry. Transform runs the
 * methods for the names the request lists and, for the all-attributes choices, also writes the
 * 2003-style set. The req* attributes and objectClass follow the 2006 format, while changeNumber,
 * targetdn, changetype, changes, newrdn, newsuperior and deleteoldrdn follow the 2003 format.
 * Change bodies are rendered by format transformers for the adapter found through the item's
 * adapter id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZenmeDor;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
	public class ChangeLogToLDAPEntryConverter : IValueAdapter<IRfcSearchResultEntry, IChangeLogItem>
    {
		private readonly Rfc2251.RfcSearchRequest _SearchRequest;
        /// <summary>
        /// Used to reach the adapter behind an item's adapter id, both for entity lookups and for
        /// formatting changes.
        /// </summary>
        private readonly IAdapterEngine _AdapterEngine;

        /// <summary>
        /// Maps an attribute name to the method that writes it; Transform ignores requested names
        /// that are absent from this map.
        /// </summary>
        private readonly Dictionary<string, Action<IChangeLogItem, IDictionary<string, IEnumerable<Asn1OctetString>>>> _AttributeIncludeActions;

		public ChangeLogToLDAPEntryConverter(Rfc2251.RfcSearchRequest searchRequest, IAdapterEngine adapterEngine)
        {
			_SearchRequest = searchRequest;
            _AdapterEngine = adapterEngine;
            // Keys are matched ignoring case, as LDAP attribute descriptions are.
            _AttributeIncludeActions = new Dictionary<string, Action<IChangeLogItem, IDictionary<string, IEnumerable<Asn1OctetString>>>>(StringComparer.OrdinalIgnoreCase)
            {
				{ "objectClass", ObjectClassAttributeValue },
				{ "reqDN", ReqDNAttributeValue },
				{ "modifyTimestamp", ModifyTimestampAttributeValue },
				{ "entryUUID", EntryUuidAttributeValue },
				{ "reqMod", ReqModAttributeValue },
				{ "reqNewRDN", ReqNewDNAttributeValue },
				{ "reqNewSuperior", ReqNewSuperiorAttributeValue },
				{ "changeNumber", ChangeNumberAttributeValue },
				{ "targetdn", TargetDnAttributeValue },
				{ "changetype", ChangeTypeAttributeValue },
				{ "changes", ChangesAttributeValue },
				{ "newrdn", NewRdnAttributeValue },
				{ "newsuperior", NewSuperiorAttributeValue },
				{ "deleteoldrdn", DeleteOldRdnAttributeValue }
			};
		}

		public IRfcSearchResultEntry Transform(IChangeLogItem sourceValue)
		{
			var attributeSelectionType = _SearchRequest.Attributes.AttributeSelectionChoice;
			// Created anew on each call, so entries never share attribute sets; its keys are
			// compared case-sensitively, unlike those of the name map.
			var partialAttributes = new Dictionary<string, IEnumerable<Asn1OctetString>>();

			// An invalid selection yields an entry with the item's key and no attributes.
			if (attributeSelectionType == Rfc2251.RfcAttributeSelectionChoice.InvalidAttributes) return new RfcChangeLogEntry(sourceValue.ChangeLogKey, partialAttributes);

			var attributeDescriptions = _SearchRequest.Attributes.AttributeDescriptions;
			foreach (var attributeDescription in attributeDescriptions)
			{
				// Writers for 2006-style names use Add, which takes each key once per entry; the
				// 2003-style writers assign by index.
				if (_AttributeIncludeActions.TryGetValue(attributeDescription, out var addAttributeValueAction)) addAttributeValueAction(sourceValue, partialAttributes);
			}

			// For "all" selections the 2003-style attributes are added after the named ones; one
			// the request also names is set again, not added twice.
			if (attributeSelectionType == Rfc2251.RfcAttributeSelectionChoice.All || attributeSelectionType == Rfc2251.RfcAttributeSelectionChoice.AllOperational)
			{
				this.ChangeNumberAttributeValue(sourceValue, partialAttributes);
				this.TargetDnAttributeValue(sourceValue, partialAttributes);
				this.ChangeTypeAttributeValue(sourceValue, partialAttributes);
				this.ChangesAttributeValue(sourceValue, partialAttributes);
				this.NewRdnAttributeValue(sourceValue, partialAttributes);
				this.NewSuperiorAttributeValue(sourceValue, partialAttributes);
				this.DeleteOldRdnAttributeValue(sourceValue, partialAttributes);
			}

			return new RfcChangeLogEntry(sourceValue.ChangeLogKey, partialAttributes);
		}

		private void ObjectClassAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// objectClass holds the 2006-style class name of the change, for example AuditModify
			// for a Modify.
			partialAttributes.Add("objectClass", new[] { (Asn1OctetString)GetChangeType(sourceValue.ChangeType, true) });
		}

		private void ReqDNAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			partialAttributes.Add("reqDN", new[] { (Asn1OctetString)LDAPSyntaxes.ConvertDistinguishedNameToLdapDnString(sourceValue.TargetDistinguishedName) });
		}

		private void ModifyTimestampAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// The change time is written as an LDAP generalized-time string.
			partialAttributes.Add("modifyTimestamp", new[] { (Asn1OctetString)LDAPSyntaxes.ConvertDateTimeToGeneralizedTimeString(sourceValue.ChangeTimestamp) });
		}

		private void EntryUuidAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// Looks for the adapter entity whose DN equals the change's target; SingleOrDefault
			// gives null when none matches and throws if more than one does.
			var adapterEntity = _AdapterEngine.AdapterRepository.GetAdapter(sourceValue.AdapterId).Adapter.GetContext().GetEntities().SingleOrDefault(entity => entity.DistinguishedName == sourceValue.TargetDistinguishedName);
			// When no entity has that DN, the entry carries no entryUUID.
			if (adapterEntity != null)
			{
				partialAttributes.Add("entryUUID", new[] { (Asn1OctetString)LDAPSyntaxes.ConvertGuidToUUIDString(adapterEntity.EntityId) });
			}
		}

		private void ReqModAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// Only non-rename changes get reqMod; renames are described by reqNewRDN and
			// reqNewSuperior instead.
			if (sourceValue.ChangeType != ChangeLogChangeType.ModifyDN)
			{
				var transformer = new ChangesToChangelog2006Format(_AdapterEngine.AdapterRepository.GetAdapter(sourceValue.AdapterId).Adapter);
				partialAttributes.Add("reqMod", transformer.Transform(sourceValue));
			}
		}

		private void ReqNewDNAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			if (sourceValue.ChangeType == ChangeLogChangeType.ModifyDN)
			{
				partialAttributes.Add("reqNewRDN", new[] { (Asn1OctetString)sourceValue.NewDistinguishedName.RDN.ToString() });
			}
		}

		private void ReqNewSuperiorAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			if (sourceValue.ChangeType == ChangeLogChangeType.ModifyDN)
			{
				// The superior is the part of the new DN string after the RDN and its separator:
				// for "cn=a,ou=b,dc=c" with RDN "cn=a" (length 4), Substring(5) gives "ou=b,dc=c".
				partialAttributes.Add("reqNewSuperior", new[] { (Asn1OctetString)sourceValue.NewDistinguishedName.ToString().Substring(sourceValue.NewDistinguishedName.RDN.ToString().Length + 1) });
			}
		}

		private void ChangeNumberAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// Because this assigns by index rather than using Add, Transform can write it again
			// after the request has already named it.
			partialAttributes["changeNumber"] = new[] { (Asn1OctetString)sourceValue.ChangeLogKey.ToString("D") };
		}

		private void TargetDnAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// targetdn uses the DN's own ToString, whereas reqDN goes through the LDAP DN
			// conversion.
			partialAttributes["targetdn"] = new[] { (Asn1OctetString)sourceValue.TargetDistinguishedName.ToString() };
		}

		private void ChangeTypeAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// changetype uses the lowercase 2003-style words, for example modrdn for ModifyDN.
			partialAttributes["changetype"] = new[] { (Asn1OctetString)GetChangeType(sourceValue.ChangeType, false) };
		}

		private void ChangesAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			if (sourceValue.ChangeType != ChangeLogChangeType.ModifyDN)
			{
				// Changes are rendered by the 2003-format transformer for the item's adapter;
				// renames get no changes attribute.
				var transformer = new ChangesToChangelog2003Format(_AdapterEngine.AdapterRepository.GetAdapter(sourceValue.AdapterId).Adapter);
				partialAttributes["changes"] = transformer.Transform(sourceValue);
			}
		}

		private void NewRdnAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			if (sourceValue.ChangeType == ChangeLogChangeType.ModifyDN)
			{
				partialAttributes["newrdn"] = new[] { (Asn1OctetString)sourceValue.NewDistinguishedName.RDN.ToString() };
			}
		}

		private void NewSuperiorAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			// newsuperior is written only when a rename also moves the entry, that is, when the
			// old and new parent DNs differ.
			if (sourceValue.ChangeType == ChangeLogChangeType.ModifyDN && !sourceValue.TargetDistinguishedName.GetParent().Equals(sourceValue.NewDistinguishedName.GetParent()))
			{
				partialAttributes["newsuperior"] = new[] { (Asn1OctetString)sourceValue.NewDistinguishedName.GetParent().ToString() };
			}
		}

		private void DeleteOldRdnAttributeValue(IChangeLogItem sourceValue, IDictionary<string, IEnumerable<Asn1OctetString>> partialAttributes)
		{
			if (sourceValue.ChangeType == ChangeLogChangeType.ModifyDN)
			{
				var newParent = sourceValue.NewDistinguishedName.GetParent();
				var oldParent = sourceValue.TargetDistinguishedName.GetParent();
				// A rename under the same parent writes no deleteoldrdn; otherwise the value is
				// true.ToString(), which is "True".
				if (newParent.Equals(oldParent)) return;
				partialAttributes["deleteoldrdn"] = new[] { (Asn1OctetString)true.ToString() };
			}
		}

		/// <summary>
		/// cl2006 chooses the Audit* objectClass name over the changetype word; any other change
		/// type throws ArgumentOutOfRangeException.
		/// </summary>
		private string GetChangeType(ChangeLogChangeType changeType, bool cl2006)
		{
			switch (changeType)
			{
				case ChangeLogChangeType.Add: return cl2006 ? "AuditAdd" : "add";
				case ChangeLogChangeType.Delete: return cl2006 ? "AuditDelete" : "delete";
				case ChangeLogChangeType.Modify: return cl2006 ? "AuditModify" : "modify";
				case ChangeLogChangeType.ModifyDN: return cl2006 ? "AuditModRDN" : "modrdn";
				default: throw new ArgumentOutOfRangeException(nameof(changeType));
			}
		}
	}
}
