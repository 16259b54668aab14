// Stand-in for System.Management.Automation.RunspaceInvoke of Windows PowerShell. It runs, in memory, the few
// commands the PowerShell plug-ins send: Import-Module of a module file (its "function" blocks), calls of the
// imported functions with named parameters, the Set-Content and Add-Content cmdlets inside them, and $error.
namespace System.Management.Automation
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Management.Automation.Runspaces;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Runs commands in a runspace.
    /// </summary>
    public class RunspaceInvoke : IDisposable
    {
        private static readonly Regex FunctionPattern = new Regex(@"function\s+([\w-]+)\s*\{", RegexOptions.IgnoreCase);

        private static readonly Regex ParamPattern = new Regex(@"^\s*param\s*\(([^)]*)\)", RegexOptions.IgnoreCase);

        private readonly Runspace _Runspace;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunspaceInvoke"/> class over an opened runspace.
        /// </summary>
        /// <param name="runspace">The runspace.</param>
        public RunspaceInvoke(Runspace runspace)
        {
            if (runspace == null)
            {
                throw new ArgumentNullException("runspace");
            }

            _Runspace = runspace;
        }

        /// <summary>
        /// Runs a command line.
        /// </summary>
        /// <param name="script">The command line.</param>
        /// <returns>The objects the command wrote.</returns>
        public Collection<PSObject> Invoke(string script)
        {
            if (script == null)
            {
                throw new ArgumentNullException("script");
            }

            if (!_Runspace.Opened)
            {
                throw new InvalidOperationException("The runspace is not opened.");
            }

            var results = new Collection<PSObject>();
            var trimmed = script.Trim();
            if (trimmed.Length == 0)
            {
                return results;
            }

            if (string.Equals(trimmed, "$error", StringComparison.OrdinalIgnoreCase))
            {
                // $error holds the most recent error first.
                foreach (var record in Enumerable.Reverse(_Runspace.Errors))
                {
                    results.Add(new PSObject(record));
                }

                return results;
            }

            var tokens = Tokenize(trimmed);
            RunCommand(tokens[0], tokens.Skip(1).ToList(), new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
            // Only $error yields objects in this stub. What a command or imported function writes
            // is dropped, and Invoke returns an empty collection. PowerShell's Invoke instead
            // returns the pipeline output.
            return results;
        }

        /// <summary>
        /// Releases the invoker; the runspace stays as it is.
        /// </summary>
        public void Dispose()
        {
        }

        private void RunCommand(string name, IList<string> arguments, IDictionary<string, string> variables)
        {
            var named = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var positional = new List<string>();
            for (var index = 0; index < arguments.Count; index++)
            {
                var argument = arguments[index];
                if (argument.StartsWith("-", StringComparison.Ordinal) && argument.Length > 1)
                {
                    var value = index + 1 < arguments.Count ? arguments[++index] : string.Empty;
                    named[argument.Substring(1)] = Expand(value, variables);
                }
                else
                {
                    positional.Add(Expand(argument, variables));
                }
            }

            if (string.Equals(name, "Import-Module", StringComparison.OrdinalIgnoreCase))
            {
                ImportModule(positional.FirstOrDefault() ?? (named.ContainsKey("Name") ? named["Name"] : string.Empty), named);
            }
            else if (string.Equals(name, "Set-Content", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Add-Content", StringComparison.OrdinalIgnoreCase))
            {
                var path = named.ContainsKey("Path") ? named["Path"] : positional.ElementAtOrDefault(0);
                var value = named.ContainsKey("Value") ? named["Value"] : positional.ElementAtOrDefault(1);
                if (path == null)
                {
                    Terminate(string.Format("{0}: the Path parameter is missing.", name));
                }

                if (string.Equals(name, "Set-Content", StringComparison.OrdinalIgnoreCase))
                {
                    File.WriteAllText(path, (value ?? string.Empty) + Environment.NewLine);
                }
                else
                {
                    File.AppendAllText(path, (value ?? string.Empty) + Environment.NewLine);
                }
            }
            else
            {
                ScriptFunction function;
                if (!_Runspace.Functions.TryGetValue(name, out function))
                {
                    Terminate(string.Format("The term '{0}' is not recognized as the name of a cmdlet, function, script file, or operable program.", name));
                }

                // Only named arguments reach the function, and positional ones are dropped.
                // PowerShell would bind them to the function's param block in order.
                CallFunction(function, named);
            }
        }

        private void ImportModule(string path, IDictionary<string, string> named)
        {
            if (!File.Exists(path))
            {
                _Runspace.Errors.Add(new ErrorRecord(new FileNotFoundException(string.Format("The specified module '{0}' was not loaded because no valid module file was found in any module directory.", path), path)));
                return;
            }

            var text = File.ReadAllText(path);
            string exported;
            var only = named.TryGetValue("Function", out exported) ? exported.Split(',').Select(x => x.Trim()).ToList() : null;
            foreach (Match match in FunctionPattern.Matches(text))
            {
                var bodyStart = match.Index + match.Length;
                var depth = 1;
                var position = bodyStart;
                while (position < text.Length && depth > 0)
                {
                    if (text[position] == '{')
                    {
                        depth++;
                    }
                    else if (text[position] == '}')
                    {
                        depth--;
                    }

                    position++;
                }

                var functionName = match.Groups[1].Value;
                if (only == null || only.Contains(functionName, StringComparer.OrdinalIgnoreCase))
                {
                    _Runspace.Functions[functionName] = new ScriptFunction(functionName, text.Substring(bodyStart, Math.Max(0, position - bodyStart - 1)));
                }
            }
        }

        private void CallFunction(ScriptFunction function, IDictionary<string, string> named)
        {
            var body = function.Body;
            var parameters = new List<string>();
            var paramMatch = ParamPattern.Match(body);
            if (paramMatch.Success)
            {
                // A typed parameter keeps its type text here. For example, [string]$Path is stored
                // as "[string]$Path", so a call with -Path is refused as an unknown parameter.
                // PowerShell accepts type constraints in a param block.
                parameters.AddRange(paramMatch.Groups[1].Value.Split(',').Select(x => x.Trim().TrimStart('$')).Where(x => x.Length > 0));
                body = body.Substring(paramMatch.Length);
            }

            var variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in named)
            {
                if (!parameters.Contains(pair.Key, StringComparer.OrdinalIgnoreCase))
                {
                    Terminate(string.Format("A parameter cannot be found that matches parameter name '{0}'.", pair.Key));
                }

                variables[pair.Key] = pair.Value;
            }

            foreach (var statement in body.Split(new[] { ';', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0 && !x.StartsWith("#", StringComparison.Ordinal)))
            {
                var tokens = Tokenize(statement);
                RunCommand(tokens[0], tokens.Skip(1).ToList(), variables);
            }
        }

        private void Terminate(string message)
        {
            var exception = new RuntimeException(message);
            _Runspace.Errors.Add(new ErrorRecord(exception));
            throw exception;
        }

        private static string Expand(string value, IDictionary<string, string> variables)
        {
            // Tokenize has already stripped the quotes, so a single-quoted '$Name' is expanded
            // too; PowerShell keeps single-quoted text literal. A $ inside a longer string, as in
            // "Hello $Name", is never expanded here, unlike in a PowerShell double-quoted string.
            if (value.StartsWith("$", StringComparison.Ordinal))
            {
                string variable;
                return variables.TryGetValue(value.Substring(1), out variable) ? variable : string.Empty;
            }

            return value;
        }

        private static List<string> Tokenize(string line)
        {
            var tokens = new List<string>();
            var position = 0;
            while (position < line.Length)
            {
                if (char.IsWhiteSpace(line[position]))
                {
                    position++;
                    continue;
                }

                var token = new StringBuilder();
                if (line[position] == '\'' || line[position] == '"')
                {
                    var quote = line[position++];
                    while (position < line.Length)
                    {
                        if (line[position] == quote)
                        {
                            // A doubled quote stands for one quote inside the string.
                            if (position + 1 < line.Length && line[position + 1] == quote)
                            {
                                token.Append(quote);
                                position += 2;
                                continue;
                            }

                            position++;
                            break;
                        }

                        token.Append(line[position++]);
                    }
                }
                else
                {
                    while (position < line.Length && !char.IsWhiteSpace(line[position]))
                    {
                        token.Append(line[position++]);
                    }
                }

                tokens.Add(token.ToString());
            }

            return tokens;
        }
    }

    /// <summary>
    /// A function imported from a module file.
    /// </summary>
    internal class ScriptFunction
    {
        internal ScriptFunction(string name, string body)
        {
            Name = name;
            Body = body;
        }

        internal string Name { get; private set; }

        internal string Body { get; private set; }
    }
}
