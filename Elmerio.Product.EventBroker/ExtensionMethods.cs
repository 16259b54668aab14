namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Xml.Linq;

	using ZenmeDor;
	using Elmerio.Notification;
	using Elmerio.Product.EventBroker.Framework;

	/// <summary>
	/// Defines common extensions for <see cref="T:ElmerioEngine"/>.
	/// </summary>
	public static class ExtensionMethods
	{
		#region Static Fields

		/// <summary>
		/// Defines the change id attribute name.
		/// </summary>
		private static readonly XName ChangeIdAttributeName = "changeId";

		/// <summary>
		/// Defines the group element name.
		/// </summary>
		private static readonly XName GroupElementName = "Group";

		/// <summary>
		/// Defines the id attribute name.
		/// </summary>
		private static readonly XName IdAttributeName = "id";

		/// <summary>
		/// Defines the state attribute name.
		/// </summary>
		private static readonly XName StateAttributeName = "state";

		/// <summary>
		/// Agents element name.
		/// </summary>
		private static readonly XName AgentsElementName = "Agents";

		private static readonly XName AgentElementName = "Agent";

		private static readonly XName NameAttribute = "name";

		#endregion Static Fields

		#region Public Methods and Operators

		/// <summary>
		/// Gets the default x declaration.
		/// </summary>
		/// <returns>A <see cref="T:XDeclaration"/>.</returns>
		public static XDeclaration GetXDeclaration()
		{
			return new XDeclaration("1.0", "utf-8", null);
		}

		/// <summary>
		/// Waits on a mutex, locks it, and then executes the action.
		/// The mutex is released after the work is done.
		/// </summary>
		/// <param name="mutex">The mutex.</param>
		/// <param name="work">The work.</param>
		public static void WaitOnMutex(this Mutex mutex, Action work)
		{
			// The thread that waits must also release. Calling ReleaseMutex on another thread
			// throws.
			mutex.WaitOne();
			// If the work throws, the mutex is still released and the exception propagates.
			try
			{
				work();
			}
			finally
			{
				mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Waits on a mutex, locks it, and then executes the action.
		/// The mutex is released after the work is done.
		/// </summary>
		/// <param name="mutex">The mutex.</param>
		/// <param name="work">The work.</param>
		public static bool WaitOnMutex(this Mutex mutex, Action work, TimeSpan timeout)
		{
			// When the timeout passes, the work is not run and false is returned. An abandoned
			// mutex throws AbandonedMutexException rather than returning.
			var signaled = mutex.WaitOne(timeout);
			if (signaled)
			{
				try
				{
					work();
				}
				finally
				{
					mutex.ReleaseMutex();
				}
			}

			return signaled;
		}

		/// <summary>
		/// Items are added one at a time, so an exception partway through leaves the earlier items
		/// in the collection.
		/// </summary>
		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			items.Visit(collection.Add);
		}

		/// <summary>
		/// Returns the name of the <typeparamref name="TAttribute"/> attribute name.
		/// </summary>
		/// <typeparam name="TAttribute">The attribute.</typeparam>
		/// <param name="objectType">The type.</param>
		/// <returns></returns>
		public static string GetAttributeName<TAttribute>(this Type objectType)
			where TAttribute : Attribute, INamed
		{
			// Inherited attributes count, and the first one found wins.
			object[] array = objectType.GetCustomAttributes(typeof(TAttribute), true);
			
			// A type without the attribute throws instead of returning null.
			if (!array.Any())
			{
				throw new ElmerioEngineException(
					string.Format(ExtensiblityExceptionResources.MissingAttributeTemplate, typeof(TAttribute).Name,
					objectType.Name));
			}

			TAttribute attribute = (TAttribute)array.First();

			return attribute.Name;
		}

		public static XAttribute CreateChangeIdAttribute(this Guid changeId)
		{
			return new XAttribute(ChangeIdAttributeName, changeId);
		}

		public static XAttribute CreateStateAttribute(this Enum state)
		{
			// The state is stored by name, so renaming an enum member breaks reading values
			// already stored.
			return new XAttribute(StateAttributeName, state.ToString());
		}

		public static TState AttributeStateValue<TState>(this XElement sourceElement)
		{
			return sourceElement.ParseAttributeValueAsEnum<TState>(StateAttributeName);
		}

		public static Guid AttributeChangeId(this XElement sourceElement)
		{
			return sourceElement.AttributeGuidValue(ChangeIdAttributeName);
		}

		public static IEnumerable<Guid> AttributeGroupGuids(this XElement sourceElement)
		{
			var groupElements = sourceElement.Elements(GroupElementName);

			// Groups whose id is Guid.Empty are dropped. The sequence is lazy and re-reads the
			// element each time it is enumerated.
			return groupElements.Select(
				element => element.AttributeGuidValue(IdAttributeName))
				.Where(value => !value.Equals(Guid.Empty));
		}

		public static IEnumerable<XElement> CreateGroupElements(this IEnumerable<Guid> groupIds)
		{
			return groupIds.Select(CreateGroupElement);
		}

		public static XElement CreateGroupElement(this Guid groupId)
		{
			return new XElement(GroupElementName, new XAttribute(IdAttributeName, groupId));
		}

		#endregion Public Methods and Operators
	}
}
