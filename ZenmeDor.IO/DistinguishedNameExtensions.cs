#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace ZenmeDor.IO
{
    /// <summary>
    /// Defines extension methods to aid in distinguished name parsing and cmoputing.
    /// </summary>
    public static class DistinguishedNameExtensions
    {
        /// <summary>
        /// Gets the root component of the <see cref="IDistinguishedName"/>.
        /// </summary>
        /// <param name="distinguishedName">DN in use.</param>
        /// <returns>The root component of the supplied <see cref="IDistinguishedName"/>.</returns>
        public static IDistinguishedNameComponentBase GetRoot(this IDistinguishedName distinguishedName)
        {
            // Components are stored leaf first, so the last one is the root.
            return distinguishedName.Components.Last();
        }

        /// <summary>
        /// Gets the sub root, the second from root component, of the <see cref="IDistinguishedName"/>.
        /// </summary>
        /// <param name="distinguishedName">DN in use.</param>
        /// <returns>The sub root component of the supplied <see cref="IDistinguishedName"/>.</returns>
        public static IDistinguishedNameComponentBase GetSubRoot(this IDistinguishedName distinguishedName)
        {
            // A root-only name has no sub-root, and this returns null.
            return distinguishedName.Components.Reverse().Skip(1).FirstOrDefault();
        }

        /// <summary>
        /// Indicates whether the <paramref name="childDistinguishedName"/> is a
        /// descendent of <paramref name="parentDistinguishedName"/> anywhere up the current
        /// DN's parentage.
        /// </summary>
        /// <param name="childDistinguishedName">The <see cref="IDistinguishedName"/> to test for descendancy.</param>
        /// <param name="parentDistinguishedName">The <see cref="IDistinguishedName"/> to test against
        /// as a possible ancestor.</param>
        /// <returns><c>true</c> if <paramref name="childDistinguishedName"/> is descendent of
        /// <paramref name="parentDistinguishedName"/> anywhere in its parentage; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when either of the specfied DN's are
        /// <c>null</c>.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown when the <paramref name="childDistinguishedName"/>
        /// <see cref="IDistinguishedName.Components"/> collection is shorter than the
        /// <paramref name="parentDistinguishedName"/> <see cref="IDistinguishedName.Components"/> collection.</exception>
        /// <seealso cref="IsChild"/>
        /// <seealso cref="SafeIsDescendent"/>
        /// <seealso cref="SafeIsChild"/>
        public static bool IsDescendent(this IDistinguishedName childDistinguishedName, IDistinguishedName parentDistinguishedName)
        {
            if (childDistinguishedName == null)
            {
                throw new ArgumentNullException("childDistinguishedName");
            }

            if (parentDistinguishedName == null)
            {
                throw new ArgumentNullException("parentDistinguishedName");
            }

            // This is the throwing form of the length precondition; SafeIsDescendent returns false
            // in the same case.
            if (childDistinguishedName.Components.Count() < 
                parentDistinguishedName.Components.Count())
            {
                throw new ArgumentOutOfRangeException("childDistinguishedName",
                    LDIFResources.ChildDNLongerThanParentExceptionMessage);
            }

            return SafeIsDescendent(childDistinguishedName, parentDistinguishedName);
        }

        /// <summary>
        /// Indicates whether the <paramref name="childDistinguishedName"/> is a
        /// descendent of <paramref name="parentDistinguishedName"/> anywhere up the current
        /// DN's parentage.
        /// </summary>
        /// <param name="childDistinguishedName">The <see cref="IDistinguishedName"/> to test for descendancy.</param>
        /// <param name="parentDistinguishedName">The <see cref="IDistinguishedName"/> to test against
        /// as a possible ancestor.</param>
        /// <returns><c>true</c> if <paramref name="childDistinguishedName"/> is descendent of
        /// <paramref name="parentDistinguishedName"/> anywhere in its parentage; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when either of the specfied DN's are
        /// <c>null</c>.</exception>
        public static bool SafeIsDescendent(this IDistinguishedName childDistinguishedName, IDistinguishedName parentDistinguishedName)
        {
            if (childDistinguishedName == null)
            {
                throw new ArgumentNullException("childDistinguishedName");
            }

            if (parentDistinguishedName == null)
            {
                throw new ArgumentNullException("parentDistinguishedName");
            }

            //at the very least, the child must be as long as the parent;
            if (childDistinguishedName.Components.Count() < 
                parentDistinguishedName.Components.Count())
            {
                // A child shorter than the parent cannot have the parent as a suffix.
                return false;
            }

            //cycle through from right to left, testing for equality. Once we run
            //out of parents... then break the loop.
            var childEnumerator = childDistinguishedName.Components.Reverse().GetEnumerator();
            var parentEnumerator = parentDistinguishedName.Components.Reverse().GetEnumerator();

            // MoveNext is called on the parent first, so the loop ends once the parent is
            // exhausted. The length check above guarantees the child lasts at least that long.
            while (parentEnumerator.MoveNext()
                   && childEnumerator.MoveNext())
            {
                var currentParent = parentEnumerator.Current;

                // Components are compared one by one in position order, unlike
                // DistinguishedName.Equals, which sorts them. An equal-length name also counts as
                // its own descendent.
                if (!Equals(childEnumerator.Current, currentParent))
                {
                    return false;
                }
            }

            //every parent component matched the corresponding child component
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the current <see cref="IDistinguishedName"/> is a child of the
        /// specified <paramref name="parentDistinguishedName"/>.
        /// </summary>
        /// <param name="childDistinguishedName">The child distinguished name.</param>
        /// <param name="parentDistinguishedName">The parent distinguished name.</param>
        /// <returns>
        ///     <c>true</c> if the <paramref name="childDistinguishedName"/> is directly descended from
        /// the <paramref name="parentDistinguishedName"/>; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown when the <paramref name="childDistinguishedName"/>
        /// <see cref="IDistinguishedName.Components"/> collection is shorter than the
        /// <paramref name="parentDistinguishedName"/> <see cref="IDistinguishedName.Components"/> collection.</exception>
        /// <seealso cref="IsDescendent"/>
        /// <seealso cref="SafeIsDescendent"/>
        /// <seealso cref="SafeIsChild"/>
        public static bool IsChild(this IDistinguishedName childDistinguishedName, IDistinguishedName parentDistinguishedName)
        {
            // This reads both arguments before any null check, so a null argument throws
            // NullReferenceException here, not ArgumentNullException.
            if (childDistinguishedName.Components.Count() < 
                parentDistinguishedName.Components.Count())
            {
                throw new ArgumentOutOfRangeException("childDistinguishedName",
                    LDIFResources.ChildDNLongerThanParentExceptionMessage);
            }

            return SafeIsChild(childDistinguishedName, parentDistinguishedName);
        }

        /// <summary>
        /// Gets a value indicating whether the current <see cref="IDistinguishedName"/> is a child of the
        /// specified <paramref name="parentDistinguishedName"/>.
        /// </summary>
        /// <param name="childDistinguishedName">The child distinguished name.</param>
        /// <param name="parentDistinguishedName">The parent distinguished name.</param>
        /// <returns>
        ///     <c>true</c> if the <paramref name="childDistinguishedName"/> is directly descended from
        /// the <paramref name="parentDistinguishedName"/>; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Thrown when either of the specfied DN's are
        /// <c>null</c>.</exception>
        public static bool SafeIsChild(this IDistinguishedName childDistinguishedName, IDistinguishedName parentDistinguishedName)
        {
            if (childDistinguishedName == null)
            {
                throw new ArgumentNullException("childDistinguishedName");
            }

            if (parentDistinguishedName == null)
            {
                throw new ArgumentNullException("parentDistinguishedName");
            }

            // Checking for the root first keeps GetParent from throwing on a root name.
            if (childDistinguishedName.IsRoot)
            {
                return false;
            }

            // The parent is compared through DistinguishedName.Equals, so the order of components
            // does not matter here.
            return Equals(childDistinguishedName.GetParent(), parentDistinguishedName);
        }

        /// <summary>
        /// Gets all parent distinguished names out to the root distinguished name.
        /// </summary>
        /// <param name="distinguishedName">The distinguished name.</param>
        /// <returns>An enumerable consisting of all parent distinguished names.</returns>
        public static IEnumerable<IDistinguishedName> GetParents(this IDistinguishedName distinguishedName)
        {
            if (distinguishedName.IsRoot)
            {
                yield break;
            }

            // The leaf is dropped and the rest reversed, so names are built starting from the
            // root.
            var componentsInDescendingOrder
                = distinguishedName.Components.Skip(1).Reverse().ToArray();

            IList<IDistinguishedNameComponentBase> outputComponents = new List<IDistinguishedNameComponentBase>();
            foreach (var component in componentsInDescendingOrder)
            {
                outputComponents.Add(component);
                // Each step adds one level below the last. For "cn=a,ou=b,dc=c" this yields "dc=c"
                // and then "ou=b,dc=c", ending at the immediate parent.
                var outputDistinguishedName = new DistinguishedName(outputComponents.Reverse().ToArray());
                yield return outputDistinguishedName;
            }
        }
    }
}
