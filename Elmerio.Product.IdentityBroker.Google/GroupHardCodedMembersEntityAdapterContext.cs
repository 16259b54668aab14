/*
 * Holds the distinguished names gathered during one merge, in three separate bags for owners,
 * managers and members. All three are created empty in the constructor, and the readonly fields
 * keep the same bags for the life of the context.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Concurrent;
    using ZenmeDor;

    public class GroupHardCodedMembersEntityAdapterContext
    {
        public readonly ConcurrentBag<DistinguishedNameValue> OwnerMembersDistinguishedNames;
        public readonly ConcurrentBag<DistinguishedNameValue> ManagerMembersDistinguishedNames;
        public readonly ConcurrentBag<DistinguishedNameValue> MemberMembersDistinguishedNames;

        public GroupHardCodedMembersEntityAdapterContext()
        {
            MemberMembersDistinguishedNames = new ConcurrentBag<DistinguishedNameValue>();
            ManagerMembersDistinguishedNames = new ConcurrentBag<DistinguishedNameValue>();
            OwnerMembersDistinguishedNames = new ConcurrentBag<DistinguishedNameValue>();
        }
    }
}
