// The value types live in ZenmeDor.Value; the SharePoint connector files use them as if in scope.
global using ZenmeDor.Value;
