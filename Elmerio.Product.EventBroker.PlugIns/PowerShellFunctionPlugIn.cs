/*
 * Imports a single function from a module into a fresh runspace and calls it with named
 * parameters. It then fails if the session's $error list is not empty. The path and function name
 * are checked at construction, and each run uses its own runspace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	///     The <see cref="PowerShellFunctionPlugIn" /> provides a plug-in that executes a PowerShell function in a module.
	/// </summary>
	public class PowerShellFunctionPlugIn : PowerShellPlugInBase
	{
		/// <summary>
		/// Appended to the Import-Module text, so that only the named function is imported.
		/// </summary>
		private const string FunctionTemplate = " {0} -Function {1}";

		private const string ParametersTemplate = " -{0} {1}";

		private string FunctionName { get; set; }

		private Dictionary<string, string> Parameters { get; set; }

		public PowerShellFunctionPlugIn(string path, string functionName, Dictionary<string, string> parameters)
			: base(path)
		{
			if (functionName == null)
				throw new ArgumentNullException("functionName");

			if (parameters == null)
				throw new ArgumentNullException("parameters");

			FunctionName = functionName;
			Parameters = parameters;
		}

		/// <summary>
		///     Executes the plug-in.
		/// </summary>
		public override void Execute()
		{
			var configuration = RunspaceConfiguration.Create();
			using (var runspace = RunspaceFactory.CreateRunspace(configuration))
			{
				runspace.Open();
				using (var invoker = new RunspaceInvoke(runspace))
				{
					invoker.Invoke(String.Format(FunctionTemplate, String.Format(ImportModuleTemplate, Path.Trim().Replace("'", "''")), FunctionName));
					// The command line is built by appending " -Key Value" for each entry to the
					// function name. For example, Send with {To: ops} gives "Send -To ops", and an
					// empty dictionary leaves just the function name.
					var parameterString =
						Parameters.Aggregate(FunctionName, (current, parameter) => current + String.Format(ParametersTemplate, parameter.Key, parameter.Value));
					// Every semicolon is removed from the whole line, parameter values included.
					invoker.Invoke(parameterString.Trim().Replace(";", string.Empty));

					//check for errors
					var results = invoker.Invoke("$error");
					// Only the text of the first error is kept, without its inner exception.
					if (results.Count > 0)
						throw new Exception(results[0].ToString());
				}

				runspace.Close();
			}
		}
	}
}
