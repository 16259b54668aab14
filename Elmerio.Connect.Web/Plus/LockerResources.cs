namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of LockerResources, looked up in LockerResources.resx.
    /// </summary>
    public class LockerResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.LockerResources", typeof(LockerResources).Assembly)); }
        }

        /// <summary>
        /// Gets or sets the culture of the lookups.
        /// </summary>
        public static CultureInfo Culture
        {
            get { return _ResourceCulture; }
            set { _ResourceCulture = value; }
        }

        /// <summary>
        /// Looks up the localized string AddLockerBtnText.
        /// </summary>
        public static string AddLockerBtnText
        {
            get { return ResourceManager.GetString("AddLockerBtnText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string AddToPriorityButtonText.
        /// </summary>
        public static string AddToPriorityButtonText
        {
            get { return ResourceManager.GetString("AddToPriorityButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string AddToPriorityRowAltText.
        /// </summary>
        public static string AddToPriorityRowAltText
        {
            get { return ResourceManager.GetString("AddToPriorityRowAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ApplySchemaSubmitText.
        /// </summary>
        public static string ApplySchemaSubmitText
        {
            get { return ResourceManager.GetString("ApplySchemaSubmitText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string BaselineSyncLockerButtonAltText.
        /// </summary>
        public static string BaselineSyncLockerButtonAltText
        {
            get { return ResourceManager.GetString("BaselineSyncLockerButtonAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string BaselineSyncLockerButtonText.
        /// </summary>
        public static string BaselineSyncLockerButtonText
        {
            get { return ResourceManager.GetString("BaselineSyncLockerButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ClassNameText.
        /// </summary>
        public static string ClassNameText
        {
            get { return ResourceManager.GetString("ClassNameText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ClearGroupingAltText.
        /// </summary>
        public static string ClearGroupingAltText
        {
            get { return ResourceManager.GetString("ClearGroupingAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ClearLockerWarningText.
        /// </summary>
        public static string ClearLockerWarningText
        {
            get { return ResourceManager.GetString("ClearLockerWarningText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ClearLockersWarningText.
        /// </summary>
        public static string ClearLockersWarningText
        {
            get { return ResourceManager.GetString("ClearLockersWarningText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ClearTheLockerButtonAltText.
        /// </summary>
        public static string ClearTheLockerButtonAltText
        {
            get { return ResourceManager.GetString("ClearTheLockerButtonAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ClearTheLockerButtonText.
        /// </summary>
        public static string ClearTheLockerButtonText
        {
            get { return ResourceManager.GetString("ClearTheLockerButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ColumnGroupingDynamicLabel.
        /// </summary>
        public static string ColumnGroupingDynamicLabel
        {
            get { return ResourceManager.GetString("ColumnGroupingDynamicLabel", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ColumnGroupingHeading.
        /// </summary>
        public static string ColumnGroupingHeading
        {
            get { return ResourceManager.GetString("ColumnGroupingHeading", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string CommentText.
        /// </summary>
        public static string CommentText
        {
            get { return ResourceManager.GetString("CommentText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ContinueWithSchemaAltText.
        /// </summary>
        public static string ContinueWithSchemaAltText
        {
            get { return ResourceManager.GetString("ContinueWithSchemaAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ContinueWithSchemaSubmitText.
        /// </summary>
        public static string ContinueWithSchemaSubmitText
        {
            get { return ResourceManager.GetString("ContinueWithSchemaSubmitText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string DeleteLockerSchemaRowsWarningText.
        /// </summary>
        public static string DeleteLockerSchemaRowsWarningText
        {
            get { return ResourceManager.GetString("DeleteLockerSchemaRowsWarningText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string DeleteLockerWarningText.
        /// </summary>
        public static string DeleteLockerWarningText
        {
            get { return ResourceManager.GetString("DeleteLockerWarningText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string DeleteLockerWillClearWarningText.
        /// </summary>
        public static string DeleteLockerWillClearWarningText
        {
            get { return ResourceManager.GetString("DeleteLockerWillClearWarningText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string DeleteLockersWarningText.
        /// </summary>
        public static string DeleteLockersWarningText
        {
            get { return ResourceManager.GetString("DeleteLockersWarningText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string DeleteTheLockerButtonText.
        /// </summary>
        public static string DeleteTheLockerButtonText
        {
            get { return ResourceManager.GetString("DeleteTheLockerButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EditButtonText.
        /// </summary>
        public static string EditButtonText
        {
            get { return ResourceManager.GetString("EditButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EditLockerBtnText.
        /// </summary>
        public static string EditLockerBtnText
        {
            get { return ResourceManager.GetString("EditLockerBtnText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EditPriorityRowAltText.
        /// </summary>
        public static string EditPriorityRowAltText
        {
            get { return ResourceManager.GetString("EditPriorityRowAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EditSchemaRowAltText.
        /// </summary>
        public static string EditSchemaRowAltText
        {
            get { return ResourceManager.GetString("EditSchemaRowAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EditSequenceAltText.
        /// </summary>
        public static string EditSequenceAltText
        {
            get { return ResourceManager.GetString("EditSequenceAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EditSequenceButtonText.
        /// </summary>
        public static string EditSequenceButtonText
        {
            get { return ResourceManager.GetString("EditSequenceButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EntityHeading.
        /// </summary>
        public static string EntityHeading
        {
            get { return ResourceManager.GetString("EntityHeading", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EntityIdColumnDisplayName.
        /// </summary>
        public static string EntityIdColumnDisplayName
        {
            get { return ResourceManager.GetString("EntityIdColumnDisplayName", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EntityIdLabel.
        /// </summary>
        public static string EntityIdLabel
        {
            get { return ResourceManager.GetString("EntityIdLabel", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string HiddenColumnsHeading.
        /// </summary>
        public static string HiddenColumnsHeading
        {
            get { return ResourceManager.GetString("HiddenColumnsHeading", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string HideColumnAltText.
        /// </summary>
        public static string HideColumnAltText
        {
            get { return ResourceManager.GetString("HideColumnAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string IndexBaselineSyncLockersAltText.
        /// </summary>
        public static string IndexBaselineSyncLockersAltText
        {
            get { return ResourceManager.GetString("IndexBaselineSyncLockersAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string IndexClearLockersAltText.
        /// </summary>
        public static string IndexClearLockersAltText
        {
            get { return ResourceManager.GetString("IndexClearLockersAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string IndexDeleteLockersAltText.
        /// </summary>
        public static string IndexDeleteLockersAltText
        {
            get { return ResourceManager.GetString("IndexDeleteLockersAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string IndexDeleteTheLockerAltText.
        /// </summary>
        public static string IndexDeleteTheLockerAltText
        {
            get { return ResourceManager.GetString("IndexDeleteTheLockerAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerApplySchemaProviderSelectAdapterText.
        /// </summary>
        public static string LockerApplySchemaProviderSelectAdapterText
        {
            get { return ResourceManager.GetString("LockerApplySchemaProviderSelectAdapterText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerCurrentEntityCountText.
        /// </summary>
        public static string LockerCurrentEntityCountText
        {
            get { return ResourceManager.GetString("LockerCurrentEntityCountText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerDetailsPriorityTitleText.
        /// </summary>
        public static string LockerDetailsPriorityTitleText
        {
            get { return ResourceManager.GetString("LockerDetailsPriorityTitleText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerDetailsSchemaTitleText.
        /// </summary>
        public static string LockerDetailsSchemaTitleText
        {
            get { return ResourceManager.GetString("LockerDetailsSchemaTitleText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerEditPriorityHeaderText.
        /// </summary>
        public static string LockerEditPriorityHeaderText
        {
            get { return ResourceManager.GetString("LockerEditPriorityHeaderText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerEntitySearchTitleFormat.
        /// </summary>
        public static string LockerEntitySearchTitleFormat
        {
            get { return ResourceManager.GetString("LockerEntitySearchTitleFormat", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerRequiresDisplayClassNameValidationText.
        /// </summary>
        public static string LockerRequiresDisplayClassNameValidationText
        {
            get { return ResourceManager.GetString("LockerRequiresDisplayClassNameValidationText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerRequiresDisplayNameValidationText.
        /// </summary>
        public static string LockerRequiresDisplayNameValidationText
        {
            get { return ResourceManager.GetString("LockerRequiresDisplayNameValidationText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerRequiresLockerIdValidationText.
        /// </summary>
        public static string LockerRequiresLockerIdValidationText
        {
            get { return ResourceManager.GetString("LockerRequiresLockerIdValidationText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerSchemaAddFieldButtonAltText.
        /// </summary>
        public static string LockerSchemaAddFieldButtonAltText
        {
            get { return ResourceManager.GetString("LockerSchemaAddFieldButtonAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerSchemaAddFieldButtonText.
        /// </summary>
        public static string LockerSchemaAddFieldButtonText
        {
            get { return ResourceManager.GetString("LockerSchemaAddFieldButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerSchemaDeleteRowsButtonText.
        /// </summary>
        public static string LockerSchemaDeleteRowsButtonText
        {
            get { return ResourceManager.GetString("LockerSchemaDeleteRowsButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerSchemaRequestSchemaButtonText.
        /// </summary>
        public static string LockerSchemaRequestSchemaButtonText
        {
            get { return ResourceManager.GetString("LockerSchemaRequestSchemaButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerSchemaText.
        /// </summary>
        public static string LockerSchemaText
        {
            get { return ResourceManager.GetString("LockerSchemaText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerSetPriorityHeaderText.
        /// </summary>
        public static string LockerSetPriorityHeaderText
        {
            get { return ResourceManager.GetString("LockerSetPriorityHeaderText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockerUnsetPriorityHeaderText.
        /// </summary>
        public static string LockerUnsetPriorityHeaderText
        {
            get { return ResourceManager.GetString("LockerUnsetPriorityHeaderText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LockersIndexTitleText.
        /// </summary>
        public static string LockersIndexTitleText
        {
            get { return ResourceManager.GetString("LockersIndexTitleText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string MissingPartitionText.
        /// </summary>
        public static string MissingPartitionText
        {
            get { return ResourceManager.GetString("MissingPartitionText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string NoAvailableAsdapterText.
        /// </summary>
        public static string NoAvailableAsdapterText
        {
            get { return ResourceManager.GetString("NoAvailableAsdapterText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string NoLockerText.
        /// </summary>
        public static string NoLockerText
        {
            get { return ResourceManager.GetString("NoLockerText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string NoSetPriorityText.
        /// </summary>
        public static string NoSetPriorityText
        {
            get { return ResourceManager.GetString("NoSetPriorityText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string NoUnsetPriorityText.
        /// </summary>
        public static string NoUnsetPriorityText
        {
            get { return ResourceManager.GetString("NoUnsetPriorityText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string RequestSchemaText.
        /// </summary>
        public static string RequestSchemaText
        {
            get { return ResourceManager.GetString("RequestSchemaText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SavePriorityButtonAltText.
        /// </summary>
        public static string SavePriorityButtonAltText
        {
            get { return ResourceManager.GetString("SavePriorityButtonAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SavePriorityButtonText.
        /// </summary>
        public static string SavePriorityButtonText
        {
            get { return ResourceManager.GetString("SavePriorityButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SavePriorityConfigurationAltText.
        /// </summary>
        public static string SavePriorityConfigurationAltText
        {
            get { return ResourceManager.GetString("SavePriorityConfigurationAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SavePriorityConfigurationButtonText.
        /// </summary>
        public static string SavePriorityConfigurationButtonText
        {
            get { return ResourceManager.GetString("SavePriorityConfigurationButtonText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SchemaProvidersAltText.
        /// </summary>
        public static string SchemaProvidersAltText
        {
            get { return ResourceManager.GetString("SchemaProvidersAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SchemaProvidersTitleText.
        /// </summary>
        public static string SchemaProvidersTitleText
        {
            get { return ResourceManager.GetString("SchemaProvidersTitleText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ScopeNotSupported.
        /// </summary>
        public static string ScopeNotSupported
        {
            get { return ResourceManager.GetString("ScopeNotSupported", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SelectAdapterHintText.
        /// </summary>
        public static string SelectAdapterHintText
        {
            get { return ResourceManager.GetString("SelectAdapterHintText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SelectDeselectAllMessageText.
        /// </summary>
        public static string SelectDeselectAllMessageText
        {
            get { return ResourceManager.GetString("SelectDeselectAllMessageText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SetPriorityText.
        /// </summary>
        public static string SetPriorityText
        {
            get { return ResourceManager.GetString("SetPriorityText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ShowColumnText.
        /// </summary>
        public static string ShowColumnText
        {
            get { return ResourceManager.GetString("ShowColumnText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string UnsetPriorityText.
        /// </summary>
        public static string UnsetPriorityText
        {
            get { return ResourceManager.GetString("UnsetPriorityText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string UnsupportedEntitySearchTermsLabel.
        /// </summary>
        public static string UnsupportedEntitySearchTermsLabel
        {
            get { return ResourceManager.GetString("UnsupportedEntitySearchTermsLabel", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string CurrentNoSearchTermsMessage.
        /// </summary>
        public static string CurrentNoSearchTermsMessage
        {
            get { return ResourceManager.GetString("CurrentNoSearchTermsMessage", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string CurrentlyRunningAltText.
        /// </summary>
        public static string CurrentlyRunningAltText
        {
            get { return ResourceManager.GetString("CurrentlyRunningAltText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string CurrentlyRunningLabel.
        /// </summary>
        public static string CurrentlyRunningLabel
        {
            get { return ResourceManager.GetString("CurrentlyRunningLabel", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string JobHasNotRunMessage.
        /// </summary>
        public static string JobHasNotRunMessage
        {
            get { return ResourceManager.GetString("JobHasNotRunMessage", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LastRunDurationLabelText.
        /// </summary>
        public static string LastRunDurationLabelText
        {
            get { return ResourceManager.GetString("LastRunDurationLabelText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LastRunDurationNotFoundMessageText.
        /// </summary>
        public static string LastRunDurationNotFoundMessageText
        {
            get { return ResourceManager.GetString("LastRunDurationNotFoundMessageText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LastRunErrorMessageNotFoundMessageText.
        /// </summary>
        public static string LastRunErrorMessageNotFoundMessageText
        {
            get { return ResourceManager.GetString("LastRunErrorMessageNotFoundMessageText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LastRunErroredText.
        /// </summary>
        public static string LastRunErroredText
        {
            get { return ResourceManager.GetString("LastRunErroredText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LastRunLabelText.
        /// </summary>
        public static string LastRunLabelText
        {
            get { return ResourceManager.GetString("LastRunLabelText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LastRunNotFoundMessageText.
        /// </summary>
        public static string LastRunNotFoundMessageText
        {
            get { return ResourceManager.GetString("LastRunNotFoundMessageText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LastUpdateText.
        /// </summary>
        public static string LastUpdateText
        {
            get { return ResourceManager.GetString("LastUpdateText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string RemoveSearchTermText.
        /// </summary>
        public static string RemoveSearchTermText
        {
            get { return ResourceManager.GetString("RemoveSearchTermText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SearchTermsHeading.
        /// </summary>
        public static string SearchTermsHeading
        {
            get { return ResourceManager.GetString("SearchTermsHeading", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string StartedText.
        /// </summary>
        public static string StartedText
        {
            get { return ResourceManager.GetString("StartedText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string TotalEntitiesText.
        /// </summary>
        public static string TotalEntitiesText
        {
            get { return ResourceManager.GetString("TotalEntitiesText", _ResourceCulture); }
        }
    }
}
