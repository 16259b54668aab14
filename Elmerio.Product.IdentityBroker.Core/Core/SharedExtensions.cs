using System;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Helpers on mutexes and XML that the Identity Broker parts call as extensions.</summary>
    public static class SharedExtensions
    {
        /// <summary>Runs the action while holding the mutex.</summary>
        public static void WaitOnMutex(this Mutex mutex, Action action)
        {
            if (mutex == null) throw new ArgumentNullException("mutex");
            if (action == null) throw new ArgumentNullException("action");
            mutex.WaitOne();
            try
            {
                action();
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Whether two elements have the same name, the same attributes and the same text, and child
        /// elements that match one to one in any order.
        /// </summary>
        public static bool UnorderedTreeEquals(this XElement element, XElement other)
        {
            if (ReferenceEquals(element, other)) return true;
            if (element == null || other == null) return false;
            if (element.Name != other.Name) return false;

            var attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).OrderBy(a => a.Name.ToString(), StringComparer.Ordinal).ToArray();
            var otherAttributes = other.Attributes().Where(a => !a.IsNamespaceDeclaration).OrderBy(a => a.Name.ToString(), StringComparer.Ordinal).ToArray();
            if (attributes.Length != otherAttributes.Length) return false;
            for (int i = 0; i < attributes.Length; i++)
            {
                if (attributes[i].Name != otherAttributes[i].Name || attributes[i].Value != otherAttributes[i].Value) return false;
            }

            var children = element.Elements().ToList();
            var otherChildren = other.Elements().ToList();
            if (children.Count != otherChildren.Count) return false;
            if (children.Count == 0) return element.Value == other.Value;

            foreach (var child in children)
            {
                int match = otherChildren.FindIndex(candidate => child.UnorderedTreeEquals(candidate));
                if (match < 0) return false;
                otherChildren.RemoveAt(match);
            }
            return true;
        }
    }
}
