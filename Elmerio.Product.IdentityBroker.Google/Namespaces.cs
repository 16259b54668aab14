// The first commit's Google agent files import these namespaces; the types they use from them live in
// ZenmeDor (LoggingLevel, SeverityType) and ZenmeDor.Notification. An empty declaration lets the imports
// stand (as Elmerio.Connect.Web/Namespaces.cs does).

namespace ZenmeDor.Logging
{
}

namespace ZenmeDor.Notification.Interfaces
{
}
