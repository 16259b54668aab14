/*
 * Form models for creating and editing a group: the create model carries a name, a comment and an
 * exclusion flag, and the edit model adds the group's id.
 */
using System.ComponentModel.DataAnnotations;

namespace Elmerio.EventBroker.Web
{
    public class CreateGroupInformation
    {
        #region Properties

        /// <summary>
        /// Model validation rejects a missing name, with a message taken from GroupModelResources.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(GroupModelResources), ErrorMessageResourceName = "GroupNameRequiredMessage")]
        public string Name
        {
            get;
            set;
        }

        public string Comment
        {
            get;
            set;
        }

        public bool ExclusionGroup
        {
            get;
            set;
        }

        #endregion Properties

    }

    public class EditGroupInformation : CreateGroupInformation
    {
        #region Properties

        public System.Guid GroupId
        {
            get;
            set;
        }

        #endregion Properties
    }
}
