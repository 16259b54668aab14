/*
 * Named role that records every tree position where it appears, plus an optional action list
 * shared by those positions. Equality and hashing use only the name, so two instances with the
 * same name compare equal.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
	public class ElmerioSecurityRole : IElmerioSecurityRole, IEquatable<IElmerioSecurityRole>
	{
		public ElmerioSecurityRole(string roleName)
		{
			if (roleName == null)
				throw new ArgumentNullException("roleName");

			_RoleName = roleName;
			_RolePositions = new List<IGeneralTreeNode<string, IElmerioSecurityRole>>();
		}

		public string RoleName
		{
			get { return _RoleName; }
		}

		public IEnumerable<IGeneralTreeNode<string, IElmerioSecurityRole>> RolePositions
		{
			get { return _RolePositions; }
		}

		public IAuthorizationActionList ActionList
		{
			get { return _ActionList; }
			set { _ActionList = value; }
		}

		#region IEquatable<IElmerioSecurityRole> Members

		public bool Equals(IElmerioSecurityRole other)
		{
			var result = false;

			if (other != null)
				result = other.RoleName == _RoleName;

			return result;
		}

		/// <summary>
		/// Appends without checking for duplicates, and the structure loader adds one position per
		/// appearance in the tree.
		/// </summary>
		public void AddPosition(IGeneralTreeNode<string, IElmerioSecurityRole> position)
		{
			if (position == null)
				throw new ArgumentNullException("position");

			_RolePositions.Add(position);
		}

		/// <summary>
		/// Consistent with Equals, because both depend solely on the role name.
		/// </summary>
		public override int GetHashCode()
		{
			return _RoleName.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IElmerioSecurityRole);
		}

		#endregion

		private readonly string _RoleName;
		private readonly IList<IGeneralTreeNode<string, IElmerioSecurityRole>> _RolePositions;
		/// <summary>
		/// Null until an authorization node assigns it, and the hierarchy check treats null as no
		/// decision.
		/// </summary>
		private IAuthorizationActionList _ActionList;
	}
}
