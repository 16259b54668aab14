/*
 * Holds two bags of strings, one for users and one for groups, both created empty with the
 * context.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Concurrent;

    public class GroupMembersEntityAdapterContext
    {
        public readonly ConcurrentBag<string> Users;
        public readonly ConcurrentBag<string> Groups;

        public GroupMembersEntityAdapterContext()
        {
            Users = new ConcurrentBag<string>();
            Groups = new ConcurrentBag<string>();
        }
    }
}
