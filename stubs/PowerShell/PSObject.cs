// Stand-in for System.Management.Automation.PSObject of Windows PowerShell: wraps a pipeline result.
namespace System.Management.Automation
{
    /// <summary>
    /// An object returned by a PowerShell pipeline.
    /// </summary>
    public class PSObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PSObject"/> class over an object.
        /// </summary>
        /// <param name="obj">The wrapped object.</param>
        public PSObject(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            BaseObject = obj;
        }

        /// <summary>
        /// Gets the wrapped object.
        /// </summary>
        public object BaseObject { get; private set; }

        /// <summary>
        /// Returns the text of the wrapped object.
        /// </summary>
        /// <returns>The text of the wrapped object.</returns>
        public override string ToString()
        {
            return BaseObject.ToString();
        }
    }
}
