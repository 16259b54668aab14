/*
 * The base for the PowerShell plug-ins, which holds a module path and checks it once, when the
 * plug-in is constructed.
 */
using System;
using System.IO;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	///     The <see cref="PowerShellPlugInBase" /> provides a plug-in that executes a PowerShell module.
	/// </summary>
	public abstract class PowerShellPlugInBase : IOperation
	{
		protected const string ImportModuleTemplate = "Import-Module '{0}'";

		protected readonly string Path;

		/// <summary>
		///     Executes the plug-in.
		/// </summary>
		public abstract void Execute();

		protected PowerShellPlugInBase(string path)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			// The check runs on the untrimmed path, while the subclasses trim the path only when
			// they use it.
			if (!File.Exists(path))
				throw new FileNotFoundException("provided path does not exist", path);

			Path = path;
		}

		/// <summary>
		/// Nothing is held between runs, so there is nothing to release.
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
