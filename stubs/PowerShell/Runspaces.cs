// Stand-in for the runspace types of Windows PowerShell (System.Management.Automation.Runspaces, v1-5 API).
// A runspace keeps, in memory, the functions imported from module files and the $error list.
namespace System.Management.Automation.Runspaces
{
    using System.Collections.Generic;

    /// <summary>
    /// The configuration a runspace is created with.
    /// </summary>
    public class RunspaceConfiguration
    {
        /// <summary>
        /// Creates the default runspace configuration.
        /// </summary>
        /// <returns>A runspace configuration.</returns>
        public static RunspaceConfiguration Create()
        {
            return new RunspaceConfiguration();
        }
    }

    /// <summary>
    /// Creates runspaces.
    /// </summary>
    public static class RunspaceFactory
    {
        /// <summary>
        /// Creates a runspace.
        /// </summary>
        /// <param name="runspaceConfiguration">The runspace configuration.</param>
        /// <returns>A runspace, not yet opened.</returns>
        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration)
        {
            if (runspaceConfiguration == null)
            {
                throw new ArgumentNullException("runspaceConfiguration");
            }

            return new Runspace();
        }
    }

    /// <summary>
    /// A PowerShell session: its functions and its $error list.
    /// </summary>
    public class Runspace : IDisposable
    {
        private bool _Opened;

        internal Runspace()
        {
            Functions = new Dictionary<string, ScriptFunction>(StringComparer.OrdinalIgnoreCase);
            Errors = new List<ErrorRecord>();
        }

        internal Dictionary<string, ScriptFunction> Functions { get; private set; }

        internal List<ErrorRecord> Errors { get; private set; }

        internal bool Opened
        {
            get { return _Opened; }
        }

        /// <summary>
        /// Opens the runspace.
        /// </summary>
        public void Open()
        {
            _Opened = true;
        }

        /// <summary>
        /// Closes the runspace.
        /// </summary>
        public void Close()
        {
            _Opened = false;
        }

        /// <summary>
        /// Closes the runspace.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
