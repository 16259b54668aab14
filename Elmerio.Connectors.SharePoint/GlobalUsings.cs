// The value types live in ZenmeDor.Value; the 031 files use them as if in scope (as in 016 and 095).
global using ZenmeDor.Value;
