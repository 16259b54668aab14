/*
 * Builds a role hierarchy from a "roles" XML element, attaches action lists from a
 * "roleAuthorizations" element, and answers whether a principal holds a role. The structure must
 * be loaded first, because loading authorizations throws for any role not already created by the
 * structure. A role name can sit at several tree positions, and all of them share one role object
 * from the dictionary, so one action list serves every position. PrincipalInRole walks each
 * position and its ancestors until some action list gives a decision other than Unknown. Only
 * Allow yields true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Security.Principal;

namespace ZenmeDor
{
	public class AuthorizationStructure : IAuthorizationStructure
	{
		private const string IncorrectStructureBaseNodeExceptionMessage = "Expected document element named {0}";
		private const string MissingActionAttributeMessageTemplate = "Missing action attribute";
		private const string MissingAttributeMessageTemplate = "Missing {0} attribute";
		private const string MissingGroupNameAttributeMessage = "Missing groupName attribute";
		private const string MissingUserNameAttributeMessage = "Missing userName attribute";
		private const string RoleNotDefinedMessageTemplate = "Role {0} not defined";
		private const string UnknownActionElementMessageTemplate = "Unknown action element {0}";
		private static readonly XName ActionAttributeName = "action";
		private static readonly XName AnonymousActionElementName = "anonymous";
		private static readonly XName AuthorizationDocumentElementName = "roleAuthorizations";
		private static readonly XName AuthorizationElementName = "roleAuthorization";
		private static readonly XName AuthorizationRoleAttribute = "role";
		private static readonly XName GroupActionElementName = "group";
		private static readonly XName GroupNameAttribute = "groupName";

		/// <summary>
		/// Element and attribute names for the structure document: a "roles" root holding nested
		/// "role" elements, each with a "name" attribute.
		/// </summary>
		private static readonly XName StructureRoleElementName = "role";
		private static readonly XName StructureRoleNameAttribute = "name";
		private static readonly XName StructureRootElementName = "roles";
		private static readonly XName UserActionElementName = "user";
		private static readonly XName UserNameAttribute = "userName";

		public AuthorizationStructure()
		{
			// Tree keys are arrays of role names from the root down, while the dictionary maps a
			// bare role name to its one shared role object.
			_RoleTree = new GeneralTree<string, IElmerioSecurityRole>();
			_RoleDictionary = new Dictionary<string, IElmerioSecurityRole>();
		}

		public void LoadStructureFromXml(XElement authorizationStructureElement)
		{
			if (authorizationStructureElement == null)
				throw new ArgumentNullException("authorizationStructureElement");

			if (authorizationStructureElement.Name != StructureRootElementName)
				throw new ArgumentException(String.Format(IncorrectStructureBaseNodeExceptionMessage, StructureRootElementName), "authorizationStructureElement");

			// Only direct children of the root start at the top with a null parent. The root is
			// passed down so link lookups can search the whole document.
			foreach (var element in authorizationStructureElement.Elements(StructureRoleElementName))
				LoadStructureNode(element, null, authorizationStructureElement);
		}

		public void LoadAuthorizationFromXml(XElement authorizationElement)
		{
			if (authorizationElement == null)
				throw new ArgumentNullException("authorizationElement");

			if (authorizationElement.Name != AuthorizationDocumentElementName)
				throw new ArgumentException(String.Format(IncorrectStructureBaseNodeExceptionMessage, AuthorizationDocumentElementName));

			// Each roleAuthorization element replaces the role's action list, so a later element
			// for the same role overrides an earlier one.
			foreach (var element in authorizationElement.Elements(AuthorizationElementName))
				LoadAuthorizationNode(element);
		}

		public bool PrincipalInRole(IPrincipal principal, string role)
		{
			if (principal == null)
				throw new ArgumentNullException("principal");

			if (role == null)
				throw new ArgumentNullException("role");

			var result = false;

			IElmerioSecurityRole securityRole;

			// An undefined role returns false rather than throwing.
			if (_RoleDictionary.TryGetValue(role, out securityRole))
			{
				var action = AuthorizeActionType.Unknown;

				// Positions are tried in the order the structure load added them, and the first
				// position whose hierarchy gives a known decision decides.
				foreach (var i in securityRole.RolePositions)
				{
					action = CheckRolePositionHierarchy(i, principal);

					if (action != AuthorizeActionType.Unknown)
						break;
				}

				// Unknown, or any decision other than Allow, gives false.
				result = action == AuthorizeActionType.Allow;
			}

			return result;
		}

		public bool RoleDefined(string role)
		{
			return _RoleDictionary.ContainsKey(role);
		}

		/// <summary>
		/// Recurses toward the root. For the key path [Staff, Editor], when Editor's list is
		/// missing or returns Unknown, Staff's list is consulted next.
		/// </summary>
		private static AuthorizeActionType CheckRolePositionHierarchy(IGeneralTreeNode<string, IElmerioSecurityRole> position, IPrincipal principal)
		{
			var actionType = AuthorizeActionType.Unknown;

			var list = position.ObjectValue.ActionList;

			// The list stays null for roles that no roleAuthorization element named.
			if (list != null)
				actionType = list.AuthorizePrincipal(principal);

			if (actionType == AuthorizeActionType.Unknown && position.Parent != null)
				actionType = CheckRolePositionHierarchy(position.Parent, principal);

			return actionType;
		}

		private void LoadAuthorizationNode(XElement authorizationElement)
		{
			string roleName;

			try
			{
				roleName = authorizationElement.AttributeValue(AuthorizationRoleAttribute);
			}
			catch (ArgumentException ex)
			{
				// Rewraps the lookup failure so the message names the missing role attribute.
				throw new ArgumentException(String.Format(MissingAttributeMessageTemplate, AuthorizationRoleAttribute), "authorizationElement", ex);
			}

			IElmerioSecurityRole securityRole;
			if (!_RoleDictionary.TryGetValue(roleName, out securityRole))
				throw new ArgumentException(String.Format(RoleNotDefinedMessageTemplate, roleName), roleName);

			IAuthorizationActionList list = new AuthorizationActionList();

			// Every child element becomes an action whatever its name, so one unrecognised element
			// throws and the role keeps its previous list.
			foreach (var element in authorizationElement.Elements())
				list.Add(GetActionFromElement(element));

			securityRole.ActionList = list;
		}

		private static IAuthorizationAction GetActionFromElement(XElement actionElement)
		{
			IAuthorizationAction action;
			AuthorizeActionType authorizeActionType;

			try
			{
				// The action attribute is parsed into the enum. A parse failure is reported as a
				// missing action attribute.
				authorizeActionType = actionElement.ParseAttributeValueAsEnum<AuthorizeActionType>(ActionAttributeName);
			}
			catch (ArgumentException ex)
			{
				throw new ArgumentException(MissingActionAttributeMessageTemplate, ex);
			}

			var name = actionElement.Name;

			// The element name chooses the action kind: group, user, or anonymous.
			if (name == GroupActionElementName)
			{
				var groupName = actionElement.AttributeValue(GroupNameAttribute);

				if (String.IsNullOrEmpty(groupName))
					throw new ArgumentException(MissingGroupNameAttributeMessage);

				action = new GroupAuthorizationAction(authorizeActionType, groupName);
			}
			else if (name == UserActionElementName)
			{
				var userName = actionElement.AttributeValue(UserNameAttribute);

				if (String.IsNullOrEmpty(userName))
					throw new ArgumentException(MissingUserNameAttributeMessage);

				action = new UserNameAuthorizationAction(authorizeActionType, userName);
			}
			else if (name == AnonymousActionElementName)
			{
				action = new AnonymousAuthorizationAction(authorizeActionType);
			}
			else
				throw new ArgumentException(string.Format(UnknownActionElementMessageTemplate, name), "actionElement");

			return action;
		}

		private void LoadStructureNode(XElement roleElement, IGeneralTreeNode<string, IElmerioSecurityRole> parent, XElement parentStructureElement)
		{
			{
				// A role element with a non-empty link attribute stands in for another named role
				// element and adds no position of its own.
				var linkName = roleElement.AttributeValue("link", null);

				if (!string.IsNullOrEmpty(linkName))
				{
					// Finds the first role element anywhere under the root whose name attribute
					// equals the link.
					var linkedElement = parentStructureElement
						.DescendantsAndSelf("role")
						.Select(element => new { element, nameAttribute = element.Attribute("name") })
						.Where(r => r.nameAttribute != null)
						.Select(r => new { r.element, elementName = r.nameAttribute.Value })
						.Where(r => r.elementName == linkName)
						.Select(r => r.element)
						.FirstOrDefault();

					// Walks from the linking element up through its ancestors. For example, a role
					// named A that contains a child linking to A would otherwise recurse without
					// end.
					for (var e = roleElement; e != null; e = e.Parent)
					{
						if (e == linkedElement)
							throw new ArgumentException("Circular reference detected in hierarchy");
					}

					// The linked element is loaded in place under the current parent, so its name
					// and its whole subtree appear at this position as well.
					LoadStructureNode(linkedElement, parent, parentStructureElement);

					return;
				}
			}

			var name = roleElement.AttributeValue(StructureRoleNameAttribute);
			// Reuses the role object when the name already exists, so every position shares one
			// action list.
			var newRole = GetRole(name);
			// For a parent with key [Staff] and the name Editor, the key is [Staff, Editor].
			var newKey = CreateKey(parent, name);
			_RoleTree.Add(newKey, newRole);
			var currentRolePosition = _RoleTree.GetNode(newKey);
			// Records the tree node so PrincipalInRole can start walking upward from it.
			newRole.AddPosition(currentRolePosition);

			foreach (var element in roleElement.Elements(StructureRoleElementName))
				LoadStructureNode(element, currentRolePosition, parentStructureElement);
		}

		private static string[] CreateKey(IGeneralTreeNode<string, IElmerioSecurityRole> parent, string name)
		{
			string[] r;

			if (parent == null)
				r = new[] { name };
			else
			{
				var parentKey = parent.KeyPath;
				var parentLength = parentKey.Length;
				r = new string[parentLength + 1];
				// Copies into a new array so the parent's own key path is left untouched.
				parentKey.CopyTo(r, 0);
				r[parentLength] = name;
			}

			return r;
		}

		private IElmerioSecurityRole GetRole(string name)
		{
			IElmerioSecurityRole value;

			if (!_RoleDictionary.TryGetValue(name, out value))
			{
				value = new ElmerioSecurityRole(name);
				_RoleDictionary[name] = value;
			}

			return value;
		}

		#region Private variables

		private readonly IDictionary<string, IElmerioSecurityRole> _RoleDictionary;
		private readonly IGeneralTree<string, IElmerioSecurityRole> _RoleTree;

		#endregion
	}
}
