// The Google agent files name the Identity Broker values (StringValue, BooleanValue,
// MultiValue ...) under "using ZenmeDor;"; the shared values live in ZenmeDor.Value.
global using ZenmeDor.Value;
