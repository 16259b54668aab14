/*
 * Pairs an email type with the fixed group name FlattenedEmail. The implicit conversion lets it be
 * passed wherever a GroupedNameValueCollectionKey is expected.
 */
using ZenmeDor;
using System;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    public class UserEmailKey
    {
        public const string GroupName = "FlattenedEmail";

        public UserEmailKey(string type)
        {
            if (type == null) throw new ArgumentNullException("type");

            _Type = type;
        }

        public string Type
        {
            get { return _Type; }
        }

        public static implicit operator GroupedNameValueCollectionKey(UserEmailKey key)
        {
            // Every converted key has GroupName as its group and the type as its name.
            return new GroupedNameValueCollectionKey(GroupName, key.Type);
        }

        private readonly string _Type;
    }
}
