/*
 * Wraps an external-id type name so it can be used directly as a GroupedNameValueCollectionKey,
 * placing the type as the key inside the fixed FlattenedExternalId group.
 */
using ZenmeDor;
using System;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
	public class UserExternalIdKey
	{
		private readonly string _Type;

		public const string GroupName = "FlattenedExternalId";

		public UserExternalIdKey(string type)
		{
			if (type == null) throw new ArgumentNullException("type");
			_Type = type;
		}

		public string Type
		{
			get { return _Type; }
		}

		public static implicit operator GroupedNameValueCollectionKey(UserExternalIdKey key)
		{
			return new GroupedNameValueCollectionKey(GroupName, key.Type);
		}
	}
}
