/*
 * Builds a composite key from an external ID's relation and label. It converts that key into a
 * GroupedNameValueCollectionKey whose group is FlattenedExternalId and whose name joins the two
 * parts with a plus sign.
 */
using ZenmeDor;
using System;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactExternalIdKey
    {
        private readonly string _Relation;

        private readonly string _Label;

        private const string KeyValueTemplate = "{0}+{1}";

        public const string GroupName = "FlattenedExternalId";

        public ContactExternalIdKey(string relation, string label)
        {
            if (relation == null) throw new ArgumentNullException("relation");
            if (label == null) throw new ArgumentNullException("label");

            _Relation = relation;
            _Label = label;
        }

        public string Relation
        {
            get { return _Relation; }
        }

        public string Label
        {
            get { return _Label; }
        }

        /// <summary>
        /// For relation "work" and label "badge", the result has group FlattenedExternalId and name
        /// "work+badge". Empty parts are allowed and give "+".
        /// </summary>
        public static implicit operator GroupedNameValueCollectionKey(ContactExternalIdKey key)
        {
            return new GroupedNameValueCollectionKey(GroupName, string.Format(KeyValueTemplate, key.Relation, key.Label));
        }
    }
}
