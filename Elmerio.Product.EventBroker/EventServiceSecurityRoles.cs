/*
 * Holds the role-name strings for read, create, edit and delete access over agents, operations and
 * groups, plus read-only roles for logging and the service.
 */
namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// These are const, so callers compile in their values and must be rebuilt if one changes; each
    /// value follows Elmerio.Event.Area.Action.
    /// </summary>
    public static class EventServiceSecurityRoles
    {
        public const string AgentsReadRole = "Elmerio.Event.Agents.Read";

        public const string OperationsReadRole = "Elmerio.Event.Operations.Read";

        public const string LoggingReadRole = "Elmerio.Event.Logging.Read";

        public const string ServiceReadRole = "Elmerio.Event.Service.Read";

        /// <summary>
        /// The constant names say Add but the stored action is Create, so anything matching roles
        /// sees the string value, not the name.
        /// </summary>
        public const string OperationsAddRole = "Elmerio.Event.Operations.Create";

        public const string OperationsEditRole = "Elmerio.Event.Operations.Edit";

        public const string OperationsDeleteRole = "Elmerio.Event.Operations.Delete";

        public const string AgentsAddRole = "Elmerio.Event.Agents.Create";

        public const string AgentsEditRole = "Elmerio.Event.Agents.Edit";

        public const string AgentsDeleteRole = "Elmerio.Event.Agents.Delete";

        public const string GroupsReadRole = "Elmerio.Event.Groups.Read";

        public const string GroupsAddRole = "Elmerio.Event.Groups.Create";

        public const string GroupsEditRole = "Elmerio.Event.Groups.Edit";

        public const string GroupsDeleteRole = "Elmerio.Event.Groups.Delete";
    }
}
