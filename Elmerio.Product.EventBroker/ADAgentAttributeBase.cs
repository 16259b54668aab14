/*
 * Holds the element and attribute names shared by the AD configuration factory and the AD XML
 * adapter, so reading and writing use the same names.
 */
namespace Elmerio.Product.EventBroker
{
    public class ADAgentAttributeBase : AgentAttributeBase
    {
        protected const string ADAgentRootElementName = "AD";
        protected const string ServerAttributeName = "Server";
        protected const string UserNameAttributeName = "UserName";
        protected const string PasswordAttributeName = "Password";
        protected const string AuthenticationAttributeName = "Authentication";
    }
}
