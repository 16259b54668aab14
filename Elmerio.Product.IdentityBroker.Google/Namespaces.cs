// The Google agent files import these namespaces; the types they use from them live in
// ZenmeDor (LoggingLevel, SeverityType) and ZenmeDor.Notification. An empty declaration lets the imports
// compile.

namespace ZenmeDor.Logging
{
}

namespace ZenmeDor.Notification.Interfaces
{
}
