namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Base class for all agent view information classes
    /// </summary>
    public class AgentViewInformationBase
    {
        /// <summary>
        /// Gets or sets the name of the plug in.
        /// </summary>
        public string PlugInName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [edit mode].
        /// </summary>
        public bool EditMode { get; set; }

        /// <summary>
        /// Gets the create or update text.
        /// </summary>        
        public string CreateOrUpdateText { get 
        {
            // The button caption follows EditMode: new agents show the create text, existing ones
            // the update text.
            if (!EditMode)
            {
                return AgentsWebResources.CreateTextValue;
            }

            return AgentsWebResources.UpdateTextValue;
        } }
    }
}
