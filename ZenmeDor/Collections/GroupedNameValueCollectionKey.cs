namespace ZenmeDor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class is the key of a value in a grouped name-value collection: the name of a group
    /// and the name of the value within it. A plain string converts to a key with no group.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class GroupedNameValueCollectionKey : IEquatable<GroupedNameValueCollectionKey>
    {
        #region Constants

        private const string GroupSeparator = ".";

        #endregion

        #region Fields

        [DataMember]
        private string _GroupName;

        [DataMember]
        private string _ValueName;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new key of a value with no group.
        /// </summary>
        /// <param name="valueName">The name of the value.</param>
        public GroupedNameValueCollectionKey(string valueName)
            : this(string.Empty, valueName)
        {
        }

        /// <summary>
        /// This constructor initializes a new key.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        /// <param name="valueName">The name of the value.</param>
        public GroupedNameValueCollectionKey(string groupName, string valueName)
        {
            if (valueName == null)
            {
                throw new ArgumentNullException("valueName");
            }

            this._GroupName = groupName ?? string.Empty;
            this._ValueName = valueName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property returns the name of the group; empty for a value with no group.
        /// </summary>
        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
        }

        /// <summary>
        /// This property returns the name of the value.
        /// </summary>
        public string ValueName
        {
            get
            {
                return this._ValueName;
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// This operator converts a value name to a key with no group.
        /// </summary>
        /// <param name="valueName">The name of the value.</param>
        /// <returns>The key, or null for a null name.</returns>
        public static implicit operator GroupedNameValueCollectionKey(string valueName)
        {
            return valueName == null ? null : new GroupedNameValueCollectionKey(valueName);
        }

        /// <summary>
        /// This operator compares two keys by value.
        /// </summary>
        /// <param name="left">The first key.</param>
        /// <param name="right">The second key.</param>
        /// <returns>True when both keys are equal or both are null.</returns>
        public static bool operator ==(GroupedNameValueCollectionKey left, GroupedNameValueCollectionKey right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        /// <summary>
        /// This operator compares two keys by value.
        /// </summary>
        /// <param name="left">The first key.</param>
        /// <param name="right">The second key.</param>
        /// <returns>True when the keys differ.</returns>
        public static bool operator !=(GroupedNameValueCollectionKey left, GroupedNameValueCollectionKey right)
        {
            return !(left == right);
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method returns whether another key has the same group and value names.
        /// </summary>
        /// <param name="other">The other key.</param>
        /// <returns>True when equal.</returns>
        public bool Equals(GroupedNameValueCollectionKey other)
        {
            return !ReferenceEquals(other, null)
                && string.Equals(this._GroupName, other._GroupName, StringComparison.Ordinal)
                && string.Equals(this._ValueName, other._ValueName, StringComparison.Ordinal);
        }

        /// <summary>
        /// This method returns whether an object is a key with the same group and value names.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>True when equal.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GroupedNameValueCollectionKey);
        }

        /// <summary>
        /// This method returns a hash of the group and value names.
        /// </summary>
        /// <returns>The hash.</returns>
        public override int GetHashCode()
        {
            return (this._GroupName ?? string.Empty).GetHashCode() ^ (this._ValueName ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// This method returns the value name, preceded by the group name when there is one.
        /// </summary>
        /// <returns>The text of the key.</returns>
        public override string ToString()
        {
            return string.IsNullOrEmpty(this._GroupName) ? this._ValueName : this._GroupName + GroupSeparator + this._ValueName;
        }

        #endregion
    }
}
