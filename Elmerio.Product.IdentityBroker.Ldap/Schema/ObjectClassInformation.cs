/*
 * Carries the parts of an object class definition that come after its name and description:
 * superior classes, kind, and required and allowed attribute types. Each list is built at
 * construction with null treated as empty, so LDAPEncoding can enumerate them without null checks.
 */
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The parts of an object class definition after its name and description.</summary>
    public class ObjectClassInformation
    {
        /// <summary>Creates the information.</summary>
        public ObjectClassInformation(IEnumerable<ObjectClassDescription> superiors, ObjectClassKind kind, IEnumerable<AttributeTypeDescription> must, IEnumerable<AttributeTypeDescription> may)
        {
            // ToList takes a snapshot, so later changes to the caller's sequence do not reach this
            // object.
            Superiors = (superiors ?? Enumerable.Empty<ObjectClassDescription>()).ToList();
            Kind = kind;
            Must = (must ?? Enumerable.Empty<AttributeTypeDescription>()).ToList();
            May = (may ?? Enumerable.Empty<AttributeTypeDescription>()).ToList();
        }

        /// <summary>SUP.</summary>
        public IList<ObjectClassDescription> Superiors { get; private set; }
        /// <summary>The kind.</summary>
        public ObjectClassKind Kind { get; private set; }
        /// <summary>MUST.</summary>
        public IList<AttributeTypeDescription> Must { get; private set; }
        /// <summary>MAY.</summary>
        public IList<AttributeTypeDescription> May { get; private set; }
    }
}
