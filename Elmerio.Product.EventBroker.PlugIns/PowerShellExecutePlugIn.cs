/*
 * Imports a PowerShell module into a fresh runspace and turns the first entry of the session's
 * $error list into an exception. Each Execute call builds and tears down its own runspace.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	///     The <see cref="PowerShellExecutePlugIn" /> provides a plug-in that executes a PowerShell module.
	/// </summary>
	public class PowerShellExecutePlugIn : PowerShellPlugInBase
	{
		public PowerShellExecutePlugIn(string path)
			: base(path)
		{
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
					// Single quotes are doubled so the path stays inside the quoted literal, for
					// example C:\it's\m.psm1 becomes Import-Module 'C:\it''s\m.psm1'.
					invoker.Invoke(String.Format(ImportModuleTemplate, Path.Trim().Replace("'", "''")));

					//check for errors
					var results = invoker.Invoke("$error");
					// An ErrorRecord keeps its exception as the inner cause; any other entry
					// becomes a plain message.
					if (results.Count > 0)
						if (results[0].BaseObject is ErrorRecord)
						{
							var record = results[0].BaseObject as ErrorRecord;
							throw new Exception(record.Exception.Message, record.Exception);
						}
						else
							throw new Exception(results[0].ToString());
				}

				// If an exception skips Close, the using block still disposes the runspace.
				runspace.Close();
			}
		}
	}
}
