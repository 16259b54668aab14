namespace ZenmeDor
{
    /// <summary>
    /// The roles an action can require (<see cref="ZenmeDor.Web.ElmerioAuthorizeAttribute"/>). The
    /// role name is the group name looked up in the application's role provider.
    /// </summary>
    public enum ElmerioRoles
    {
        /// <summary>Any signed-in user.</summary>
        Authenticated,
        /// <summary>Adapter writer.</summary>
        AdapterWriter,
        /// <summary>Administrator.</summary>
        Administrator,
        /// <summary>Administrator role.</summary>
        AdministratorRole,
        /// <summary>Application administrators.</summary>
        ApplicationAdministrators,
        /// <summary>May edit data.</summary>
        CanEditData,
        /// <summary>Configuration.</summary>
        Configuration,
        /// <summary>Configuration modifier.</summary>
        ConfigurationModifier,
        /// <summary>Contributor.</summary>
        Contributor,
        /// <summary>Customer.</summary>
        Customer,
        /// <summary>Editor.</summary>
        Editor,
        /// <summary>Editor rights.</summary>
        EditorRights,
        /// <summary>General.</summary>
        General,
        /// <summary>Identity Broker administrator.</summary>
        IdentityBrokerAdministrator,
        /// <summary>Identity Broker connector designer.</summary>
        IdentityBrokerConnectorDesigner,
        /// <summary>Management.</summary>
        Management,
        /// <summary>Manager.</summary>
        Manager,
        /// <summary>Modifier.</summary>
        Modifier,
        /// <summary>Modify.</summary>
        Modify,
        /// <summary>Operation edit.</summary>
        OperationEdit,
        /// <summary>Registered.</summary>
        Registered,
        /// <summary>Resource administrator.</summary>
        ResourceAdministrator,
        /// <summary>Site administrator.</summary>
        SiteAdministrator,
        /// <summary>Site remover.</summary>
        SiteRemover,
        /// <summary>Site user.</summary>
        SiteUser,
        /// <summary>Submitters.</summary>
        Submitters,
        /// <summary>User with extra permissions.</summary>
        UserWithExtraPermissions,
        /// <summary>User with standard permissions.</summary>
        UserWithStandardPermissions,
        /// <summary>May view the identity services configuration.</summary>
        ViewIdentityServicesConfiguration,
        /// <summary>Viewer.</summary>
        Viewer
    }
}
