/*
 * One sort key passed to CreateDirectorySearcher: an attribute name, with Descending left false
 * meaning ascending order.
 */
namespace ZenmeDor.IO
{
    public class LDAPOrder
    {
        public string AttributeName { get; set; }
        public bool Descending { get; set; }
    }
}
