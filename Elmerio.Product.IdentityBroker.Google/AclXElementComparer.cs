/*
 * Compares the ACL XML held by an original entity with the ACL XML held by a changed entity,
 * matching rules by their Id attribute. Each side's multi-valued strings are parsed into XElements
 * and keyed by Id. The result splits the rules into those only in the changed entity, those
 * present in both whose XML trees differ, and those only in the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.IdentityBroker.Entity;

namespace Elmerio.Product.IdentityBroker
{
    public class AclXElementComparer
    {
        public AclComparedXml Compare(IEntity originalEntity, IConnectorEntity changedEntity)
        {
            if (originalEntity == null) throw new ArgumentNullException("originalEntity");
            if (changedEntity == null) throw new ArgumentNullException("changedEntity");

            // ToDictionary throws on two rules with the same Id, so each entity's ACL list must
            // have unique Ids.
            var originalAcls = GetAclsXElement(originalEntity).ToDictionary(element => element.AttributeValue(CommunicatorConstants.IdAttributeName));
            var changedAcls = GetAclsXElement(changedEntity).ToDictionary(element => element.AttributeValue(CommunicatorConstants.IdAttributeName));

            var changedAddedAcls = changedAcls.Where(acl => !originalAcls.ContainsKey(acl.Key)).ToArray();
            var deletedRemovedAcls = originalAcls.Where(acl => !changedAcls.ContainsKey(acl.Key)).Select(acl => acl.Value).ToArray();

            // The added rules must leave changedAcls before the next step, because looking up
            // originalAcls[key] for a key the original lacks would throw KeyNotFoundException.
            changedAddedAcls.Visit(pair => changedAcls.Remove(pair.Key));

            // Despite its name, this keeps the rules whose trees differ, and returns the changed
            // version of each.
            var unchangedAcls = changedAcls.Select(changedAcl => new { changedAcl, matchingOriginalAcl = originalAcls[changedAcl.Key] })
                                           .Where(e => !e.changedAcl.Value.UnorderedTreeEquals(e.matchingOriginalAcl))
                                           .Select(e => e.changedAcl.Value)
                                           .ToArray();

            return new AclComparedXml(changedAddedAcls.Select(acl => acl.Value).ToArray(), unchangedAcls, deletedRemovedAcls);
        }

        private XElement[] GetAclsXElement<TEntity>(TEntity entity) where TEntity : IEntityBase<GroupedNameValueCollectionKey, TEntity>
        {
            var originalAclXml = entity.Search<MultiValue<StringValue>>(CommunicatorConstants.GetXmlUri(CommunicatorConstants.AclElementName));
            // Each stored string must be well-formed XML, or XElement.Parse throws.
            return originalAclXml.Value.Select(value => XElement.Parse(value)).ToArray();
        }
    }
}
