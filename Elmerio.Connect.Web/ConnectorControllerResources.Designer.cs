namespace Elmerio.Connect.Web {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ConnectorControllerResources {
        public static string AdapterCommentDisplayDescription {
            get {
                return ResourceManager.GetString("AdapterCommentDisplayDescription", resourceCulture);
            }
        }

        public static string AddAdapterForConnectorAltText {
            get {
                return ResourceManager.GetString("AddAdapterForConnectorAltText", resourceCulture);
            }
        }

        public static string AddConnectorButtonAltText {
            get {
                return ResourceManager.GetString("AddConnectorButtonAltText", resourceCulture);
            }
        }

        public static string AddConnectorLabel {
            get {
                return ResourceManager.GetString("AddConnectorLabel", resourceCulture);
            }
        }

        public static string AddConnectorText {
            get {
                return ResourceManager.GetString("AddConnectorText", resourceCulture);
            }
        }

        public static string AddDailyExclusionTimingAltText {
            get {
                return ResourceManager.GetString("AddDailyExclusionTimingAltText", resourceCulture);
            }
        }

        public static string AddDatesExclusionTimingAltText {
            get {
                return ResourceManager.GetString("AddDatesExclusionTimingAltText", resourceCulture);
            }
        }

        public static string AddEntitiesHeadingText {
            get {
                return ResourceManager.GetString("AddEntitiesHeadingText", resourceCulture);
            }
        }

        public static string AddRowLabelText {
            get {
                return ResourceManager.GetString("AddRowLabelText", resourceCulture);
            }
        }

        public static string AddScheduleLinkText {
            get {
                return ResourceManager.GetString("AddScheduleLinkText", resourceCulture);
            }
        }

        public static string AddSchemaFieldHeading {
            get {
                return ResourceManager.GetString("AddSchemaFieldHeading", resourceCulture);
            }
        }

        public static string AllDaysExcludedErrorMessage {
            get {
                return ResourceManager.GetString("AllDaysExcludedErrorMessage", resourceCulture);
            }
        }

        public static string ApplySchemaProviderAltText {
            get {
                return ResourceManager.GetString("ApplySchemaProviderAltText", resourceCulture);
            }
        }

        public static string ApplySchemaSubmitText {
            get {
                return ResourceManager.GetString("ApplySchemaSubmitText", resourceCulture);
            }
        }

        public static string AscendingEntitySortDirectionDescription {
            get {
                return ResourceManager.GetString("AscendingEntitySortDirectionDescription", resourceCulture);
            }
        }

        public static string BetweenDaysEndBeforeStartErrorMessage {
            get {
                return ResourceManager.GetString("BetweenDaysEndBeforeStartErrorMessage", resourceCulture);
            }
        }

        public static string CancelChangesImportBtnText {
            get {
                return ResourceManager.GetString("CancelChangesImportBtnText", resourceCulture);
            }
        }

        public static string CancelChangesImportLabel {
            get {
                return ResourceManager.GetString("CancelChangesImportLabel", resourceCulture);
            }
        }

        public static string CancelChangesImportMessage {
            get {
                return ResourceManager.GetString("CancelChangesImportMessage", resourceCulture);
            }
        }

        public static string CancelFullImportBtnText {
            get {
                return ResourceManager.GetString("CancelFullImportBtnText", resourceCulture);
            }
        }

        public static string CancelFullImportLabel {
            get {
                return ResourceManager.GetString("CancelFullImportLabel", resourceCulture);
            }
        }

        public static string CancelImportMessage {
            get {
                return ResourceManager.GetString("CancelImportMessage", resourceCulture);
            }
        }

        public static string ChooseFieldTypeMessage {
            get {
                return ResourceManager.GetString("ChooseFieldTypeMessage", resourceCulture);
            }
        }

        public static string ClearAllConnectorsAltText {
            get {
                return ResourceManager.GetString("ClearAllConnectorsAltText", resourceCulture);
            }
        }

        public static string ClearAllConnectorsMessage {
            get {
                return ResourceManager.GetString("ClearAllConnectorsMessage", resourceCulture);
            }
        }

        public static string ClearConnectorConfirmationFinalWarning {
            get {
                return ResourceManager.GetString("ClearConnectorConfirmationFinalWarning", resourceCulture);
            }
        }

        public static string ClearConnectorConfirmationInitialWarning {
            get {
                return ResourceManager.GetString("ClearConnectorConfirmationInitialWarning", resourceCulture);
            }
        }

        public static string ClearConnectorConfirmationQuestion {
            get {
                return ResourceManager.GetString("ClearConnectorConfirmationQuestion", resourceCulture);
            }
        }

        public static string ClearConnectorConfirmationWarningText {
            get {
                return ResourceManager.GetString("ClearConnectorConfirmationWarningText", resourceCulture);
            }
        }

        public static string ClearConnectorDescriptionText {
            get {
                return ResourceManager.GetString("ClearConnectorDescriptionText", resourceCulture);
            }
        }

        public static string ClearConnectorSchemaConfirmationFinalWarning {
            get {
                return ResourceManager.GetString("ClearConnectorSchemaConfirmationFinalWarning", resourceCulture);
            }
        }

        public static string ClearConnectorSchemaConfirmationInitialWarning {
            get {
                return ResourceManager.GetString("ClearConnectorSchemaConfirmationInitialWarning", resourceCulture);
            }
        }

        public static string ClearConnectorSchemaOperationText {
            get {
                return ResourceManager.GetString("ClearConnectorSchemaOperationText", resourceCulture);
            }
        }

        public static string ClearConnectorSchemaWarningDescriptionText {
            get {
                return ResourceManager.GetString("ClearConnectorSchemaWarningDescriptionText", resourceCulture);
            }
        }

        public static string ClearConnectorWarningMessageTemplate {
            get {
                return ResourceManager.GetString("ClearConnectorWarningMessageTemplate", resourceCulture);
            }
        }

        public static string ClearEntitiesHeadingText {
            get {
                return ResourceManager.GetString("ClearEntitiesHeadingText", resourceCulture);
            }
        }

        public static string ClearText {
            get {
                return ResourceManager.GetString("ClearText", resourceCulture);
            }
        }

        public static string ConfigureConnectorLegendText {
            get {
                return ResourceManager.GetString("ConfigureConnectorLegendText", resourceCulture);
            }
        }

        public static string ConnectorCommentDescription {
            get {
                return ResourceManager.GetString("ConnectorCommentDescription", resourceCulture);
            }
        }

        public static string ConnectorCommentLabel {
            get {
                return ResourceManager.GetString("ConnectorCommentLabel", resourceCulture);
            }
        }

        public static string ConnectorCurrentEntityCountLabel {
            get {
                return ResourceManager.GetString("ConnectorCurrentEntityCountLabel", resourceCulture);
            }
        }

        public static string ConnectorDeletionThreshold {
            get {
                return ResourceManager.GetString("ConnectorDeletionThreshold", resourceCulture);
            }
        }

        public static string ConnectorDescriptionLabel {
            get {
                return ResourceManager.GetString("ConnectorDescriptionLabel", resourceCulture);
            }
        }

        public static string ConnectorDetailsLegendText {
            get {
                return ResourceManager.GetString("ConnectorDetailsLegendText", resourceCulture);
            }
        }

        public static string ConnectorDisableAltText {
            get {
                return ResourceManager.GetString("ConnectorDisableAltText", resourceCulture);
            }
        }

        public static string ConnectorDisableBtnText {
            get {
                return ResourceManager.GetString("ConnectorDisableBtnText", resourceCulture);
            }
        }

        public static string ConnectorEnableAltText {
            get {
                return ResourceManager.GetString("ConnectorEnableAltText", resourceCulture);
            }
        }

        public static string ConnectorEnableBtnText {
            get {
                return ResourceManager.GetString("ConnectorEnableBtnText", resourceCulture);
            }
        }

        public static string ConnectorEnabledLabel {
            get {
                return ResourceManager.GetString("ConnectorEnabledLabel", resourceCulture);
            }
        }

        public static string ConnectorEngineXsltAltText {
            get {
                return ResourceManager.GetString("ConnectorEngineXsltAltText", resourceCulture);
            }
        }

        public static string ConnectorEntitySchemaHeading {
            get {
                return ResourceManager.GetString("ConnectorEntitySchemaHeading", resourceCulture);
            }
        }

        public static string ConnectorExtendedConfigurationDescription {
            get {
                return ResourceManager.GetString("ConnectorExtendedConfigurationDescription", resourceCulture);
            }
        }

        public static string ConnectorExtendedConfigurationLabel {
            get {
                return ResourceManager.GetString("ConnectorExtendedConfigurationLabel", resourceCulture);
            }
        }

        public static string ConnectorExtendedInformationLegendText {
            get {
                return ResourceManager.GetString("ConnectorExtendedInformationLegendText", resourceCulture);
            }
        }

        public static string ConnectorFunctionsLegendText {
            get {
                return ResourceManager.GetString("ConnectorFunctionsLegendText", resourceCulture);
            }
        }

        public static string ConnectorGetAllEntitiesDescription {
            get {
                return ResourceManager.GetString("ConnectorGetAllEntitiesDescription", resourceCulture);
            }
        }

        public static string ConnectorGetAllEntitiesLabel {
            get {
                return ResourceManager.GetString("ConnectorGetAllEntitiesLabel", resourceCulture);
            }
        }

        public static string ConnectorGroupsDescription {
            get {
                return ResourceManager.GetString("ConnectorGroupsDescription", resourceCulture);
            }
        }

        public static string ConnectorIdLabel {
            get {
                return ResourceManager.GetString("ConnectorIdLabel", resourceCulture);
            }
        }

        public static string ConnectorIndexHeadingText {
            get {
                return ResourceManager.GetString("ConnectorIndexHeadingText", resourceCulture);
            }
        }

        public static string ConnectorNameDescription {
            get {
                return ResourceManager.GetString("ConnectorNameDescription", resourceCulture);
            }
        }

        public static string ConnectorNameLabel {
            get {
                return ResourceManager.GetString("ConnectorNameLabel", resourceCulture);
            }
        }

        public static string ConnectorNotFoundTemplate {
            get {
                return ResourceManager.GetString("ConnectorNotFoundTemplate", resourceCulture);
            }
        }

        public static string ConnectorPollingDescription {
            get {
                return ResourceManager.GetString("ConnectorPollingDescription", resourceCulture);
            }
        }

        public static string ConnectorPollingLabel {
            get {
                return ResourceManager.GetString("ConnectorPollingLabel", resourceCulture);
            }
        }

        public static string ConnectorQueueMissedDescription {
            get {
                return ResourceManager.GetString("ConnectorQueueMissedDescription", resourceCulture);
            }
        }

        public static string ConnectorQueueMissedLabel {
            get {
                return ResourceManager.GetString("ConnectorQueueMissedLabel", resourceCulture);
            }
        }

        public static string ConnectorRequiresKeyMessage {
            get {
                return ResourceManager.GetString("ConnectorRequiresKeyMessage", resourceCulture);
            }
        }

        public static string ConnectorRevertSchemaText {
            get {
                return ResourceManager.GetString("ConnectorRevertSchemaText", resourceCulture);
            }
        }

        public static string ConnectorRunningImageAltText {
            get {
                return ResourceManager.GetString("ConnectorRunningImageAltText", resourceCulture);
            }
        }

        public static string ConnectorRunningJobHeader {
            get {
                return ResourceManager.GetString("ConnectorRunningJobHeader", resourceCulture);
            }
        }

        public static string ConnectorSchemaAddFieldButtonText {
            get {
                return ResourceManager.GetString("ConnectorSchemaAddFieldButtonText", resourceCulture);
            }
        }

        public static string ConnectorSchemaDeleteRowsButtonText {
            get {
                return ResourceManager.GetString("ConnectorSchemaDeleteRowsButtonText", resourceCulture);
            }
        }

        public static string ConnectorSchemaDeleteRowsConfirmationText {
            get {
                return ResourceManager.GetString("ConnectorSchemaDeleteRowsConfirmationText", resourceCulture);
            }
        }

        public static string ConnectorSchemaRequestSchemaButtonText {
            get {
                return ResourceManager.GetString("ConnectorSchemaRequestSchemaButtonText", resourceCulture);
            }
        }

        public static string ConnectorSearchEntitiesAltText {
            get {
                return ResourceManager.GetString("ConnectorSearchEntitiesAltText", resourceCulture);
            }
        }

        public static string ConnectorSpannerText {
            get {
                return ResourceManager.GetString("ConnectorSpannerText", resourceCulture);
            }
        }

        public static string ConnectorStatisticsConfigurationCurrentlyRunningAlt {
            get {
                return ResourceManager.GetString("ConnectorStatisticsConfigurationCurrentlyRunningAlt", resourceCulture);
            }
        }

        public static string ConnectorStatisticsConfigurationCurrentlyRunningText {
            get {
                return ResourceManager.GetString("ConnectorStatisticsConfigurationCurrentlyRunningText", resourceCulture);
            }
        }

        public static string ConnectorStatisticsConfigurationWarningRaisedText {
            get {
                return ResourceManager.GetString("ConnectorStatisticsConfigurationWarningRaisedText", resourceCulture);
            }
        }

        public static string ConnectorsText {
            get {
                return ResourceManager.GetString("ConnectorsText", resourceCulture);
            }
        }

        public static string ConnectorTimingNonExistantTemplate {
            get {
                return ResourceManager.GetString("ConnectorTimingNonExistantTemplate", resourceCulture);
            }
        }

        public static string ConnectorTitle {
            get {
                return ResourceManager.GetString("ConnectorTitle", resourceCulture);
            }
        }

        public static string ConnectorTypeDescription {
            get {
                return ResourceManager.GetString("ConnectorTypeDescription", resourceCulture);
            }
        }

        public static string ConnectorTypeLabel {
            get {
                return ResourceManager.GetString("ConnectorTypeLabel", resourceCulture);
            }
        }

        public static string ConnectorViewCompleteConfigurationAltText {
            get {
                return ResourceManager.GetString("ConnectorViewCompleteConfigurationAltText", resourceCulture);
            }
        }

        public static string ContinueConfiguringConnectorAltText {
            get {
                return ResourceManager.GetString("ContinueConfiguringConnectorAltText", resourceCulture);
            }
        }

        public static string ContinueConfiguringConnectorInputText {
            get {
                return ResourceManager.GetString("ContinueConfiguringConnectorInputText", resourceCulture);
            }
        }

        public static string ContinueWithSchemaAltText {
            get {
                return ResourceManager.GetString("ContinueWithSchemaAltText", resourceCulture);
            }
        }

        public static string ContinueWithSchemaSubmitValue {
            get {
                return ResourceManager.GetString("ContinueWithSchemaSubmitValue", resourceCulture);
            }
        }

        public static string CopyConnectorAltText {
            get {
                return ResourceManager.GetString("CopyConnectorAltText", resourceCulture);
            }
        }

        public static string CopyConnectorHeading {
            get {
                return ResourceManager.GetString("CopyConnectorHeading", resourceCulture);
            }
        }

        public static string CopyConnectorNameDescription {
            get {
                return ResourceManager.GetString("CopyConnectorNameDescription", resourceCulture);
            }
        }

        public static string CopyConnectorNameLabel {
            get {
                return ResourceManager.GetString("CopyConnectorNameLabel", resourceCulture);
            }
        }

        public static string CopyConnectorSchemaRowAltText {
            get {
                return ResourceManager.GetString("CopyConnectorSchemaRowAltText", resourceCulture);
            }
        }

        public static string CopyRowLegendText {
            get {
                return ResourceManager.GetString("CopyRowLegendText", resourceCulture);
            }
        }

        public static string CopySchemaRowLegendText {
            get {
                return ResourceManager.GetString("CopySchemaRowLegendText", resourceCulture);
            }
        }

        public static string CopySubmitText {
            get {
                return ResourceManager.GetString("CopySubmitText", resourceCulture);
            }
        }

        public static string CreateConnectorHeadingText {
            get {
                return ResourceManager.GetString("CreateConnectorHeadingText", resourceCulture);
            }
        }

        public static string CreateConnectorSubmit {
            get {
                return ResourceManager.GetString("CreateConnectorSubmit", resourceCulture);
            }
        }

        public static string CreateConnectorSubmitAlt {
            get {
                return ResourceManager.GetString("CreateConnectorSubmitAlt", resourceCulture);
            }
        }

        public static string CreateEntitySchemaRowAltText {
            get {
                return ResourceManager.GetString("CreateEntitySchemaRowAltText", resourceCulture);
            }
        }

        public static string CreateOrEditConnectorMessageTemplate {
            get {
                return ResourceManager.GetString("CreateOrEditConnectorMessageTemplate", resourceCulture);
            }
        }

        public static string CreateOrEditConnectorSchemaMessageTemplate {
            get {
                return ResourceManager.GetString("CreateOrEditConnectorSchemaMessageTemplate", resourceCulture);
            }
        }

        public static string CreateOrEditSchemaRowHeadingTemplate {
            get {
                return ResourceManager.GetString("CreateOrEditSchemaRowHeadingTemplate", resourceCulture);
            }
        }

        public static string CreateScheduleCaptionTemplate {
            get {
                return ResourceManager.GetString("CreateScheduleCaptionTemplate", resourceCulture);
            }
        }

        public static string CreateText {
            get {
                return ResourceManager.GetString("CreateText", resourceCulture);
            }
        }

        public static string CSVConnectoLocalFileSystemLabel {
            get {
                return ResourceManager.GetString("CSVConnectoLocalFileSystemLabel", resourceCulture);
            }
        }

        public static string CsvConnectorFileInformationLegendText {
            get {
                return ResourceManager.GetString("CsvConnectorFileInformationLegendText", resourceCulture);
            }
        }

        public static string CSVConnectorFTPAgentIdDescription {
            get {
                return ResourceManager.GetString("CSVConnectorFTPAgentIdDescription", resourceCulture);
            }
        }

        public static string CSVConnectorFTPAgentIdLabel {
            get {
                return ResourceManager.GetString("CSVConnectorFTPAgentIdLabel", resourceCulture);
            }
        }

        public static string CSVConnectorLocalDescription {
            get {
                return ResourceManager.GetString("CSVConnectorLocalDescription", resourceCulture);
            }
        }

        public static string CSVConnectorLocalFTPServerLabel {
            get {
                return ResourceManager.GetString("CSVConnectorLocalFTPServerLabel", resourceCulture);
            }
        }

        public static string CSVConnectorLocalLabel {
            get {
                return ResourceManager.GetString("CSVConnectorLocalLabel", resourceCulture);
            }
        }

        public static string CSVConnectorPathDescription {
            get {
                return ResourceManager.GetString("CSVConnectorPathDescription", resourceCulture);
            }
        }

        public static string CSVConnectorPathLabel {
            get {
                return ResourceManager.GetString("CSVConnectorPathLabel", resourceCulture);
            }
        }

        public static string CurrentConnectorsText {
            get {
                return ResourceManager.GetString("CurrentConnectorsText", resourceCulture);
            }
        }

        public static string CurrentlyDisabledMessage {
            get {
                return ResourceManager.GetString("CurrentlyDisabledMessage", resourceCulture);
            }
        }

        public static string CurrentlyEnabledMessage {
            get {
                return ResourceManager.GetString("CurrentlyEnabledMessage", resourceCulture);
            }
        }

        public static string DailyAtTimeCaption {
            get {
                return ResourceManager.GetString("DailyAtTimeCaption", resourceCulture);
            }
        }

        public static string DailyAtTimeFromDateNumberOfDaysDescription {
            get {
                return ResourceManager.GetString("DailyAtTimeFromDateNumberOfDaysDescription", resourceCulture);
            }
        }

        public static string DailyAtTimeFromDateNumberOfDaysName {
            get {
                return ResourceManager.GetString("DailyAtTimeFromDateNumberOfDaysName", resourceCulture);
            }
        }

        public static string DailyAtTimeFromDateStartDateDescription {
            get {
                return ResourceManager.GetString("DailyAtTimeFromDateStartDateDescription", resourceCulture);
            }
        }

        public static string DailyAtTimeFromDateStartDateDescription1 {
            get {
                return ResourceManager.GetString("DailyAtTimeFromDateStartDateDescription1", resourceCulture);
            }
        }

        public static string DailyAtTimeFromDateStartDateName {
            get {
                return ResourceManager.GetString("DailyAtTimeFromDateStartDateName", resourceCulture);
            }
        }

        public static string DailyExclusionCaption {
            get {
                return ResourceManager.GetString("DailyExclusionCaption", resourceCulture);
            }
        }

        public static string DailyExclusionDaysToExcludeDescription {
            get {
                return ResourceManager.GetString("DailyExclusionDaysToExcludeDescription", resourceCulture);
            }
        }

        public static string DailyExclusionDaysToExcludeName {
            get {
                return ResourceManager.GetString("DailyExclusionDaysToExcludeName", resourceCulture);
            }
        }

        public static string DailyExclusionEndTimeDescription {
            get {
                return ResourceManager.GetString("DailyExclusionEndTimeDescription", resourceCulture);
            }
        }

        public static string DailyExclusionEndTimeName {
            get {
                return ResourceManager.GetString("DailyExclusionEndTimeName", resourceCulture);
            }
        }

        public static string DailyExclusionExclusionDaysCaption {
            get {
                return ResourceManager.GetString("DailyExclusionExclusionDaysCaption", resourceCulture);
            }
        }

        public static string DailyExclusionStartTimeDescription {
            get {
                return ResourceManager.GetString("DailyExclusionStartTimeDescription", resourceCulture);
            }
        }

        public static string DailyExclusionStartTimeName {
            get {
                return ResourceManager.GetString("DailyExclusionStartTimeName", resourceCulture);
            }
        }

        public static string DateOccursTooFarInThePastErrorMessage {
            get {
                return ResourceManager.GetString("DateOccursTooFarInThePastErrorMessage", resourceCulture);
            }
        }

        public static string DatesExclusionCaption {
            get {
                return ResourceManager.GetString("DatesExclusionCaption", resourceCulture);
            }
        }

        public static string DatesExclusionEndDateDescription {
            get {
                return ResourceManager.GetString("DatesExclusionEndDateDescription", resourceCulture);
            }
        }

        public static string DatesExclusionEndDateName {
            get {
                return ResourceManager.GetString("DatesExclusionEndDateName", resourceCulture);
            }
        }

        public static string DatesExclusionStartDateDescription {
            get {
                return ResourceManager.GetString("DatesExclusionStartDateDescription", resourceCulture);
            }
        }

        public static string DatesExclusionStartDateName {
            get {
                return ResourceManager.GetString("DatesExclusionStartDateName", resourceCulture);
            }
        }

        public static string DayExclusionCaption {
            get {
                return ResourceManager.GetString("DayExclusionCaption", resourceCulture);
            }
        }

        public static string DayExclusionDaysToExcludeDescription {
            get {
                return ResourceManager.GetString("DayExclusionDaysToExcludeDescription", resourceCulture);
            }
        }

        public static string DayExclusionDaysToExcludeName {
            get {
                return ResourceManager.GetString("DayExclusionDaysToExcludeName", resourceCulture);
            }
        }

        public static string DayTimeAndDateAndDateTimeFormatDescriptionTemplate {
            get {
                return ResourceManager.GetString("DayTimeAndDateAndDateTimeFormatDescriptionTemplate", resourceCulture);
            }
        }

        public static string DefaultConnectorDescription {
            get {
                return ResourceManager.GetString("DefaultConnectorDescription", resourceCulture);
            }
        }

        public static string DefaultConnectorDescriptionLine1Text {
            get {
                return ResourceManager.GetString("DefaultConnectorDescriptionLine1Text", resourceCulture);
            }
        }

        public static string DefaultConnectorDescriptionLine2Text {
            get {
                return ResourceManager.GetString("DefaultConnectorDescriptionLine2Text", resourceCulture);
            }
        }

        public static string DefaultConnectorName {
            get {
                return ResourceManager.GetString("DefaultConnectorName", resourceCulture);
            }
        }

        public static string DeleteConnectorAlt {
            get {
                return ResourceManager.GetString("DeleteConnectorAlt", resourceCulture);
            }
        }

        public static string DeleteConnectorConfirmationFinalWarning {
            get {
                return ResourceManager.GetString("DeleteConnectorConfirmationFinalWarning", resourceCulture);
            }
        }

        public static string DeleteConnectorConfirmationInitialWarning {
            get {
                return ResourceManager.GetString("DeleteConnectorConfirmationInitialWarning", resourceCulture);
            }
        }

        public static string DeleteConnectorConfirmationWarningText {
            get {
                return ResourceManager.GetString("DeleteConnectorConfirmationWarningText", resourceCulture);
            }
        }

        public static string DeleteConnectorDescriptionText {
            get {
                return ResourceManager.GetString("DeleteConnectorDescriptionText", resourceCulture);
            }
        }

        public static string DeleteConnectorSchemaRowAlt {
            get {
                return ResourceManager.GetString("DeleteConnectorSchemaRowAlt", resourceCulture);
            }
        }

        public static string DeleteConnectorWarningDescriptionText {
            get {
                return ResourceManager.GetString("DeleteConnectorWarningDescriptionText", resourceCulture);
            }
        }

        public static string DeleteDisabledConfigurationConfirmationText {
            get {
                return ResourceManager.GetString("DeleteDisabledConfigurationConfirmationText", resourceCulture);
            }
        }

        public static string DeleteDisabledConfigurationDescriptionText {
            get {
                return ResourceManager.GetString("DeleteDisabledConfigurationDescriptionText", resourceCulture);
            }
        }

        public static string DeleteEntitiesHeadingText {
            get {
                return ResourceManager.GetString("DeleteEntitiesHeadingText", resourceCulture);
            }
        }

        public static string DeleteScheduleAlt {
            get {
                return ResourceManager.GetString("DeleteScheduleAlt", resourceCulture);
            }
        }

        public static string DescendingEntitySortDirectionDescription {
            get {
                return ResourceManager.GetString("DescendingEntitySortDirectionDescription", resourceCulture);
            }
        }

        public static string DirectConnectorAgentLabel {
            get {
                return ResourceManager.GetString("DirectConnectorAgentLabel", resourceCulture);
            }
        }

        public static string DirectConnectorCreateAgentLinkDividerText {
            get {
                return ResourceManager.GetString("DirectConnectorCreateAgentLinkDividerText", resourceCulture);
            }
        }

        public static string DirectConnectorCreateAgentOleDbLinkText {
            get {
                return ResourceManager.GetString("DirectConnectorCreateAgentOleDbLinkText", resourceCulture);
            }
        }

        public static string DirectConnectorCreateAgentOracleDbLinkText {
            get {
                return ResourceManager.GetString("DirectConnectorCreateAgentOracleDbLinkText", resourceCulture);
            }
        }

        public static string DirectConnectorCreateAgentPostLinkText {
            get {
                return ResourceManager.GetString("DirectConnectorCreateAgentPostLinkText", resourceCulture);
            }
        }

        public static string DirectConnectorCreateAgentPreLinkText {
            get {
                return ResourceManager.GetString("DirectConnectorCreateAgentPreLinkText", resourceCulture);
            }
        }

        public static string DirectConnectorCreateAgentSqlServerLinkText {
            get {
                return ResourceManager.GetString("DirectConnectorCreateAgentSqlServerLinkText", resourceCulture);
            }
        }

        public static string DirectConnectorDatabaseAgentIdDescription {
            get {
                return ResourceManager.GetString("DirectConnectorDatabaseAgentIdDescription", resourceCulture);
            }
        }

        public static string DirectConnectorDatabaseAgentIdLabel {
            get {
                return ResourceManager.GetString("DirectConnectorDatabaseAgentIdLabel", resourceCulture);
            }
        }

        public static string DirectConnectorDisplayOwnerTableLabel {
            get {
                return ResourceManager.GetString("DirectConnectorDisplayOwnerTableLabel", resourceCulture);
            }
        }

        public static string DirectConnectorDisplayReadFilterLabel {
            get {
                return ResourceManager.GetString("DirectConnectorDisplayReadFilterLabel", resourceCulture);
            }
        }

        public static string DirectConnectorDisplayReadThresholdLabel {
            get {
                return ResourceManager.GetString("DirectConnectorDisplayReadThresholdLabel", resourceCulture);
            }
        }

        public static string DirectConnectorFiltersDescription {
            get {
                return ResourceManager.GetString("DirectConnectorFiltersDescription", resourceCulture);
            }
        }

        public static string DirectConnectorFiltersLabel {
            get {
                return ResourceManager.GetString("DirectConnectorFiltersLabel", resourceCulture);
            }
        }

        public static string DirectConnectorModifiedColumnDescription {
            get {
                return ResourceManager.GetString("DirectConnectorModifiedColumnDescription", resourceCulture);
            }
        }

        public static string DirectConnectorModifiedColumnLabel {
            get {
                return ResourceManager.GetString("DirectConnectorModifiedColumnLabel", resourceCulture);
            }
        }

        public static string DirectConnectorOrdersDescription {
            get {
                return ResourceManager.GetString("DirectConnectorOrdersDescription", resourceCulture);
            }
        }

        public static string DirectConnectorOrdersLabel {
            get {
                return ResourceManager.GetString("DirectConnectorOrdersLabel", resourceCulture);
            }
        }

        public static string DirectConnectorOwnerDescription {
            get {
                return ResourceManager.GetString("DirectConnectorOwnerDescription", resourceCulture);
            }
        }

        public static string DirectConnectorOwnerLabel {
            get {
                return ResourceManager.GetString("DirectConnectorOwnerLabel", resourceCulture);
            }
        }

        public static string DirectConnectorReadThresholdDescription {
            get {
                return ResourceManager.GetString("DirectConnectorReadThresholdDescription", resourceCulture);
            }
        }

        public static string DirectConnectorReadThresholdLabel {
            get {
                return ResourceManager.GetString("DirectConnectorReadThresholdLabel", resourceCulture);
            }
        }

        public static string DirectConnectorTableDescription {
            get {
                return ResourceManager.GetString("DirectConnectorTableDescription", resourceCulture);
            }
        }

        public static string DirectConnectorTableLabel {
            get {
                return ResourceManager.GetString("DirectConnectorTableLabel", resourceCulture);
            }
        }

        public static string DisableTimingAlt {
            get {
                return ResourceManager.GetString("DisableTimingAlt", resourceCulture);
            }
        }

        public static string DisplaySchedulesDeleteTimingConfirmationHeading {
            get {
                return ResourceManager.GetString("DisplaySchedulesDeleteTimingConfirmationHeading", resourceCulture);
            }
        }

        public static string DisplaySchedulesDeleteTimingConfirmationMessage {
            get {
                return ResourceManager.GetString("DisplaySchedulesDeleteTimingConfirmationMessage", resourceCulture);
            }
        }

        public static string DownloadOriginalConfigurationLink {
            get {
                return ResourceManager.GetString("DownloadOriginalConfigurationLink", resourceCulture);
            }
        }

        public static string DownloadTransformedConfigurationLink {
            get {
                return ResourceManager.GetString("DownloadTransformedConfigurationLink", resourceCulture);
            }
        }

        public static string EditOnStepAltText {
            get {
                return ResourceManager.GetString("EditOnStepAltText", resourceCulture);
            }
        }

        public static string EditScheduleAlt {
            get {
                return ResourceManager.GetString("EditScheduleAlt", resourceCulture);
            }
        }

        public static string EditText {
            get {
                return ResourceManager.GetString("EditText", resourceCulture);
            }
        }

        public static string EmptyConnectorSchemaMessageText {
            get {
                return ResourceManager.GetString("EmptyConnectorSchemaMessageText", resourceCulture);
            }
        }

        public static string EnableTimingAlt {
            get {
                return ResourceManager.GetString("EnableTimingAlt", resourceCulture);
            }
        }

        public static string EntityCountLabelText {
            get {
                return ResourceManager.GetString("EntityCountLabelText", resourceCulture);
            }
        }

        public static string EntitySchemaFieldNameDescription {
            get {
                return ResourceManager.GetString("EntitySchemaFieldNameDescription", resourceCulture);
            }
        }

        public static string EntitySchemaFieldNameLabel {
            get {
                return ResourceManager.GetString("EntitySchemaFieldNameLabel", resourceCulture);
            }
        }

        public static string EntitySchemaKeyDescription {
            get {
                return ResourceManager.GetString("EntitySchemaKeyDescription", resourceCulture);
            }
        }

        public static string EntitySchemaKeyLabel {
            get {
                return ResourceManager.GetString("EntitySchemaKeyLabel", resourceCulture);
            }
        }

        public static string EntitySchemaMinKeysValidatorDescription {
            get {
                return ResourceManager.GetString("EntitySchemaMinKeysValidatorDescription", resourceCulture);
            }
        }

        public static string EntitySchemaMultiValueDescription {
            get {
                return ResourceManager.GetString("EntitySchemaMultiValueDescription", resourceCulture);
            }
        }

        public static string EntitySchemaMultiValueLabel {
            get {
                return ResourceManager.GetString("EntitySchemaMultiValueLabel", resourceCulture);
            }
        }

        public static string EntitySchemaReadOnlyDescription {
            get {
                return ResourceManager.GetString("EntitySchemaReadOnlyDescription", resourceCulture);
            }
        }

        public static string EntitySchemaReadOnlyLabel {
            get {
                return ResourceManager.GetString("EntitySchemaReadOnlyLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRequiredDescription {
            get {
                return ResourceManager.GetString("EntitySchemaRequiredDescription", resourceCulture);
            }
        }

        public static string EntitySchemaRequiredLabel {
            get {
                return ResourceManager.GetString("EntitySchemaRequiredLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRowConfigurationDescription {
            get {
                return ResourceManager.GetString("EntitySchemaRowConfigurationDescription", resourceCulture);
            }
        }

        public static string EntitySchemaRowConfigurationLabel {
            get {
                return ResourceManager.GetString("EntitySchemaRowConfigurationLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRowMaxCountDescription {
            get {
                return ResourceManager.GetString("EntitySchemaRowMaxCountDescription", resourceCulture);
            }
        }

        public static string EntitySchemaRowMaxCountLabel {
            get {
                return ResourceManager.GetString("EntitySchemaRowMaxCountLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRowMaxLengthDescription {
            get {
                return ResourceManager.GetString("EntitySchemaRowMaxLengthDescription", resourceCulture);
            }
        }

        public static string EntitySchemaRowMaxLengthLabel {
            get {
                return ResourceManager.GetString("EntitySchemaRowMaxLengthLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRowMaxValueDescription {
            get {
                return ResourceManager.GetString("EntitySchemaRowMaxValueDescription", resourceCulture);
            }
        }

        public static string EntitySchemaRowMaxValueLabel {
            get {
                return ResourceManager.GetString("EntitySchemaRowMaxValueLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRowMinCountDescription {
            get {
                return ResourceManager.GetString("EntitySchemaRowMinCountDescription", resourceCulture);
            }
        }

        public static string EntitySchemaRowMinCountLabel {
            get {
                return ResourceManager.GetString("EntitySchemaRowMinCountLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRowMinValueDescription {
            get {
                return ResourceManager.GetString("EntitySchemaRowMinValueDescription", resourceCulture);
            }
        }

        public static string EntitySchemaRowMinValueLabel {
            get {
                return ResourceManager.GetString("EntitySchemaRowMinValueLabel", resourceCulture);
            }
        }

        public static string EntitySchemaRowValueTypeText {
            get {
                return ResourceManager.GetString("EntitySchemaRowValueTypeText", resourceCulture);
            }
        }

        public static string EntitySchemaTimestampValidatorLegendText {
            get {
                return ResourceManager.GetString("EntitySchemaTimestampValidatorLegendText", resourceCulture);
            }
        }

        public static string EntitySchemaValidatorsDescription {
            get {
                return ResourceManager.GetString("EntitySchemaValidatorsDescription", resourceCulture);
            }
        }

        public static string EntitySchemaValidatorsLabel {
            get {
                return ResourceManager.GetString("EntitySchemaValidatorsLabel", resourceCulture);
            }
        }

        public static string ExclusionEndDateEarlierThanStartDateValidationMessage {
            get {
                return ResourceManager.GetString("ExclusionEndDateEarlierThanStartDateValidationMessage", resourceCulture);
            }
        }

        public static string ExecuteClearConnectorAltText {
            get {
                return ResourceManager.GetString("ExecuteClearConnectorAltText", resourceCulture);
            }
        }

        public static string ExecuteClearConnectorLabel {
            get {
                return ResourceManager.GetString("ExecuteClearConnectorLabel", resourceCulture);
            }
        }

        public static string ExecuteDeltaImportAltText {
            get {
                return ResourceManager.GetString("ExecuteDeltaImportAltText", resourceCulture);
            }
        }

        public static string ExecuteDeltaImportBtnText {
            get {
                return ResourceManager.GetString("ExecuteDeltaImportBtnText", resourceCulture);
            }
        }

        public static string ExecuteDeltaImportLabel {
            get {
                return ResourceManager.GetString("ExecuteDeltaImportLabel", resourceCulture);
            }
        }

        public static string ExecuteFullImportAltText {
            get {
                return ResourceManager.GetString("ExecuteFullImportAltText", resourceCulture);
            }
        }

        public static string ExecuteFullImportBtnText {
            get {
                return ResourceManager.GetString("ExecuteFullImportBtnText", resourceCulture);
            }
        }

        public static string ExecuteFullImportLabel {
            get {
                return ResourceManager.GetString("ExecuteFullImportLabel", resourceCulture);
            }
        }

        public static string ExpectedSchemaMessageTemplate {
            get {
                return ResourceManager.GetString("ExpectedSchemaMessageTemplate", resourceCulture);
            }
        }

        public static string ExpiryDateExpiresDescription {
            get {
                return ResourceManager.GetString("ExpiryDateExpiresDescription", resourceCulture);
            }
        }

        public static string ExpiryDateExpiresName {
            get {
                return ResourceManager.GetString("ExpiryDateExpiresName", resourceCulture);
            }
        }

        public static string ExpiryTimingCaption {
            get {
                return ResourceManager.GetString("ExpiryTimingCaption", resourceCulture);
            }
        }

        public static string ExtendedFieldDefinitionConfigurationDescription {
            get {
                return ResourceManager.GetString("ExtendedFieldDefinitionConfigurationDescription", resourceCulture);
            }
        }

        public static string ExtendedFieldDefinitionConfigurationLabel {
            get {
                return ResourceManager.GetString("ExtendedFieldDefinitionConfigurationLabel", resourceCulture);
            }
        }

        public static string ExtendedFieldDefinitionConfigurationLegendText {
            get {
                return ResourceManager.GetString("ExtendedFieldDefinitionConfigurationLegendText", resourceCulture);
            }
        }

        public static string FilterVisibleConnectorsOnGroupAltText {
            get {
                return ResourceManager.GetString("FilterVisibleConnectorsOnGroupAltText", resourceCulture);
            }
        }

        public static string FixedEntitySchemaAltText {
            get {
                return ResourceManager.GetString("FixedEntitySchemaAltText", resourceCulture);
            }
        }

        public static string GetAllEntitiesTimingsLabelText {
            get {
                return ResourceManager.GetString("GetAllEntitiesTimingsLabelText", resourceCulture);
            }
        }

        public static string ImportAllHeadingText {
            get {
                return ResourceManager.GetString("ImportAllHeadingText", resourceCulture);
            }
        }

        public static string ImportAllSchedulesHeading {
            get {
                return ResourceManager.GetString("ImportAllSchedulesHeading", resourceCulture);
            }
        }

        public static string ImportChangesSchedulesHeading {
            get {
                return ResourceManager.GetString("ImportChangesSchedulesHeading", resourceCulture);
            }
        }

        public static string IndexClearConnectorsAltText {
            get {
                return ResourceManager.GetString("IndexClearConnectorsAltText", resourceCulture);
            }
        }

        public static string IndexDeleteConnectorsAltText {
            get {
                return ResourceManager.GetString("IndexDeleteConnectorsAltText", resourceCulture);
            }
        }

        public static string IndexDisableConnectorsAltText {
            get {
                return ResourceManager.GetString("IndexDisableConnectorsAltText", resourceCulture);
            }
        }

        public static string IndexEnableConnectorsAltText {
            get {
                return ResourceManager.GetString("IndexEnableConnectorsAltText", resourceCulture);
            }
        }

        public static string IndexImportAllAltText {
            get {
                return ResourceManager.GetString("IndexImportAllAltText", resourceCulture);
            }
        }

        public static string IndexImportChangesAltText {
            get {
                return ResourceManager.GetString("IndexImportChangesAltText", resourceCulture);
            }
        }

        public static string IndividualTimingNextRunMessageTemplate {
            get {
                return ResourceManager.GetString("IndividualTimingNextRunMessageTemplate", resourceCulture);
            }
        }

        public static string InvalidNumberOfDaysErrorMessage {
            get {
                return ResourceManager.GetString("InvalidNumberOfDaysErrorMessage", resourceCulture);
            }
        }

        public static string InvalidNumberOfWeeksErrorMessage {
            get {
                return ResourceManager.GetString("InvalidNumberOfWeeksErrorMessage", resourceCulture);
            }
        }

        public static string JobHasNotRunMessage {
            get {
                return ResourceManager.GetString("JobHasNotRunMessage", resourceCulture);
            }
        }

        public static string JobsHeadingText {
            get {
                return ResourceManager.GetString("JobsHeadingText", resourceCulture);
            }
        }

        public static string JoinTransformationMapRelationshipDistinguishedNameDescription {
            get {
                return ResourceManager.GetString("JoinTransformationMapRelationshipDistinguishedNameDescription", resourceCulture);
            }
        }

        public static string JoinTransformationMapRelationshipDistinguishedNameLabel {
            get {
                return ResourceManager.GetString("JoinTransformationMapRelationshipDistinguishedNameLabel", resourceCulture);
            }
        }

        public static string LastRunCompletedLabel {
            get {
                return ResourceManager.GetString("LastRunCompletedLabel", resourceCulture);
            }
        }

        public static string LastRunCountImportChangesLabel {
            get {
                return ResourceManager.GetString("LastRunCountImportChangesLabel", resourceCulture);
            }
        }

        public static string LastRunCountLabel {
            get {
                return ResourceManager.GetString("LastRunCountLabel", resourceCulture);
            }
        }

        public static string LastRunDurationLabelText {
            get {
                return ResourceManager.GetString("LastRunDurationLabelText", resourceCulture);
            }
        }

        public static string LastRunDurationNotFoundMessageText {
            get {
                return ResourceManager.GetString("LastRunDurationNotFoundMessageText", resourceCulture);
            }
        }

        public static string LastRunErroredText {
            get {
                return ResourceManager.GetString("LastRunErroredText", resourceCulture);
            }
        }

        public static string LastRunErrorMessageNotFoundMessageText {
            get {
                return ResourceManager.GetString("LastRunErrorMessageNotFoundMessageText", resourceCulture);
            }
        }

        public static string LastRunHadWarningAltText {
            get {
                return ResourceManager.GetString("LastRunHadWarningAltText", resourceCulture);
            }
        }

        public static string LastRunLabelText {
            get {
                return ResourceManager.GetString("LastRunLabelText", resourceCulture);
            }
        }

        public static string LastRunNotFoundMessageText {
            get {
                return ResourceManager.GetString("LastRunNotFoundMessageText", resourceCulture);
            }
        }

        public static string LastRunStartedLabel {
            get {
                return ResourceManager.GetString("LastRunStartedLabel", resourceCulture);
            }
        }

        public static string MaximumLengthInnerValidatorFlagDescription {
            get {
                return ResourceManager.GetString("MaximumLengthInnerValidatorFlagDescription", resourceCulture);
            }
        }

        public static string MaximumLengthInnerValidatorLegendText {
            get {
                return ResourceManager.GetString("MaximumLengthInnerValidatorLegendText", resourceCulture);
            }
        }

        public static string MaximumValueCountInnerValidatorFlagDescription {
            get {
                return ResourceManager.GetString("MaximumValueCountInnerValidatorFlagDescription", resourceCulture);
            }
        }

        public static string MaximumValueCountInnerValidatorLegendText {
            get {
                return ResourceManager.GetString("MaximumValueCountInnerValidatorLegendText", resourceCulture);
            }
        }

        public static string MaximumValueInnerValidatorFlagDescription {
            get {
                return ResourceManager.GetString("MaximumValueInnerValidatorFlagDescription", resourceCulture);
            }
        }

        public static string MaximumValueInnerValidatorLegendText {
            get {
                return ResourceManager.GetString("MaximumValueInnerValidatorLegendText", resourceCulture);
            }
        }

        public static string MinimumKeyCountInnerValidatorFlagDescription {
            get {
                return ResourceManager.GetString("MinimumKeyCountInnerValidatorFlagDescription", resourceCulture);
            }
        }

        public static string MinimumKeyCountInnerValidatorLegendText {
            get {
                return ResourceManager.GetString("MinimumKeyCountInnerValidatorLegendText", resourceCulture);
            }
        }

        public static string MinimumValueCountInnerValidatorFlagDescription {
            get {
                return ResourceManager.GetString("MinimumValueCountInnerValidatorFlagDescription", resourceCulture);
            }
        }

        public static string MinimumValueCountInnerValidatorLegendText {
            get {
                return ResourceManager.GetString("MinimumValueCountInnerValidatorLegendText", resourceCulture);
            }
        }

        public static string MinimumValueInnerValidatorFlagDescription {
            get {
                return ResourceManager.GetString("MinimumValueInnerValidatorFlagDescription", resourceCulture);
            }
        }

        public static string MinimumValueInnerValidatorLegendText {
            get {
                return ResourceManager.GetString("MinimumValueInnerValidatorLegendText", resourceCulture);
            }
        }

        public static string MissingUpdateActionsForPlugInText {
            get {
                return ResourceManager.GetString("MissingUpdateActionsForPlugInText", resourceCulture);
            }
        }

        public static string NoConfiguredConnectorsInGroupMessageText {
            get {
                return ResourceManager.GetString("NoConfiguredConnectorsInGroupMessageText", resourceCulture);
            }
        }

        public static string NoConfiguredConnectorsMessage {
            get {
                return ResourceManager.GetString("NoConfiguredConnectorsMessage", resourceCulture);
            }
        }

        public static string NoConfiguredConnectorsMessageText {
            get {
                return ResourceManager.GetString("NoConfiguredConnectorsMessageText", resourceCulture);
            }
        }

        public static string NoConnectorsAvailableMessage {
            get {
                return ResourceManager.GetString("NoConnectorsAvailableMessage", resourceCulture);
            }
        }

        public static string NoKnownValidatorsMessageText {
            get {
                return ResourceManager.GetString("NoKnownValidatorsMessageText", resourceCulture);
            }
        }

        public static string NoScheduleItemSelectedErrorMessage {
            get {
                return ResourceManager.GetString("NoScheduleItemSelectedErrorMessage", resourceCulture);
            }
        }

        public static string NoSchedulesAddedMessage {
            get {
                return ResourceManager.GetString("NoSchedulesAddedMessage", resourceCulture);
            }
        }

        public static string NoScheduleTransformationAvailableMessage {
            get {
                return ResourceManager.GetString("NoScheduleTransformationAvailableMessage", resourceCulture);
            }
        }

        public static string NoSchemaProvidersForConnector {
            get {
                return ResourceManager.GetString("NoSchemaProvidersForConnector", resourceCulture);
            }
        }

        public static string NoSelectedConnectorsMessageText {
            get {
                return ResourceManager.GetString("NoSelectedConnectorsMessageText", resourceCulture);
            }
        }

        public static string NoSortedRowsText {
            get {
                return ResourceManager.GetString("NoSortedRowsText", resourceCulture);
            }
        }

        public static string NullConnectorConfigurationExceptionMessage {
            get {
                return ResourceManager.GetString("NullConnectorConfigurationExceptionMessage", resourceCulture);
            }
        }

        public static string OnceOffCaption {
            get {
                return ResourceManager.GetString("OnceOffCaption", resourceCulture);
            }
        }

        public static string OnceOffDateDescription {
            get {
                return ResourceManager.GetString("OnceOffDateDescription", resourceCulture);
            }
        }

        public static string OnceOffDateName {
            get {
                return ResourceManager.GetString("OnceOffDateName", resourceCulture);
            }
        }

        public static string PendingConnectorConfigurationsHeading {
            get {
                return ResourceManager.GetString("PendingConnectorConfigurationsHeading", resourceCulture);
            }
        }

        public static string PollChangesHeadingText {
            get {
                return ResourceManager.GetString("PollChangesHeadingText", resourceCulture);
            }
        }

        public static string PollingTimingLabelText {
            get {
                return ResourceManager.GetString("PollingTimingLabelText", resourceCulture);
            }
        }

        public static string PowerShellConnectorAddEntitiesDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorAddEntitiesDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorAddEntitiesLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorAddEntitiesLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorChangePasswordDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorChangePasswordDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorChangePasswordLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorChangePasswordLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorDeleteAllEntitiesDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorDeleteAllEntitiesDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorDeleteAllEntitiesLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorDeleteAllEntitiesLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorDeleteEntitiesDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorDeleteEntitiesDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorDeleteEntitiesLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorDeleteEntitiesLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorExportScriptsLegendText {
            get {
                return ResourceManager.GetString("PowerShellConnectorExportScriptsLegendText", resourceCulture);
            }
        }

        public static string PowerShellConnectorGetAllEntitiesDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorGetAllEntitiesDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorGetAllEntitiesLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorGetAllEntitiesLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorGetEntitiesDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorGetEntitiesDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorGetEntitiesLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorGetEntitiesLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorImportScriptsLegendText {
            get {
                return ResourceManager.GetString("PowerShellConnectorImportScriptsLegendText", resourceCulture);
            }
        }

        public static string PowerShellConnectorPollEntityChangesDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorPollEntityChangesDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorPollEntityChangesLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorPollEntityChangesLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorPollIdChangesScriptDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorPollIdChangesScriptDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorPollIdChangesScriptLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorPollIdChangesScriptLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorPollingTypeDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorPollingTypeDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorPollingTypeLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorPollingTypeLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorSchemaGenerationDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorSchemaGenerationDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorSchemaGenerationLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorSchemaGenerationLabel", resourceCulture);
            }
        }

        public static string PowerShellConnectorUpdateEntitiesDescription {
            get {
                return ResourceManager.GetString("PowerShellConnectorUpdateEntitiesDescription", resourceCulture);
            }
        }

        public static string PowerShellConnectorUpdateEntitiesLabel {
            get {
                return ResourceManager.GetString("PowerShellConnectorUpdateEntitiesLabel", resourceCulture);
            }
        }

        public static string PowerShellPollingTypeEntity {
            get {
                return ResourceManager.GetString("PowerShellPollingTypeEntity", resourceCulture);
            }
        }

        public static string PowerShellPollingTypeEntityId {
            get {
                return ResourceManager.GetString("PowerShellPollingTypeEntityId", resourceCulture);
            }
        }

        public static string PowerShellPollingTypeNone {
            get {
                return ResourceManager.GetString("PowerShellPollingTypeNone", resourceCulture);
            }
        }

        public static string ProviderNameLabel {
            get {
                return ResourceManager.GetString("ProviderNameLabel", resourceCulture);
            }
        }

        public static string RecurringTimespanCaption {
            get {
                return ResourceManager.GetString("RecurringTimespanCaption", resourceCulture);
            }
        }

        public static string RecurringTimeSpanFrequencyDescription {
            get {
                return ResourceManager.GetString("RecurringTimeSpanFrequencyDescription", resourceCulture);
            }
        }

        public static string RecurringTimeSpanFrequencyName {
            get {
                return ResourceManager.GetString("RecurringTimeSpanFrequencyName", resourceCulture);
            }
        }

        public static string RecurringTimeSpanStartDateDescription {
            get {
                return ResourceManager.GetString("RecurringTimeSpanStartDateDescription", resourceCulture);
            }
        }

        public static string RecurringTimeSpanStartDateName {
            get {
                return ResourceManager.GetString("RecurringTimeSpanStartDateName", resourceCulture);
            }
        }

        public static string RemoveDisabledConfigurationAltText {
            get {
                return ResourceManager.GetString("RemoveDisabledConfigurationAltText", resourceCulture);
            }
        }

        public static string RemoveFieldConfirmationFinalWarning {
            get {
                return ResourceManager.GetString("RemoveFieldConfirmationFinalWarning", resourceCulture);
            }
        }

        public static string RemoveFieldConfirmationInitialWarning {
            get {
                return ResourceManager.GetString("RemoveFieldConfirmationInitialWarning", resourceCulture);
            }
        }

        public static string RemoveFieldWarningDescriptionText {
            get {
                return ResourceManager.GetString("RemoveFieldWarningDescriptionText", resourceCulture);
            }
        }

        public static string RevertSchemaConfigurationAltText {
            get {
                return ResourceManager.GetString("RevertSchemaConfigurationAltText", resourceCulture);
            }
        }

        public static string SaveConnectorAltText {
            get {
                return ResourceManager.GetString("SaveConnectorAltText", resourceCulture);
            }
        }

        public static string SaveConnectorButtonAltText {
            get {
                return ResourceManager.GetString("SaveConnectorButtonAltText", resourceCulture);
            }
        }

        public static string SaveConnectorButtonText {
            get {
                return ResourceManager.GetString("SaveConnectorButtonText", resourceCulture);
            }
        }

        public static string SaveEntitiesHeadingText {
            get {
                return ResourceManager.GetString("SaveEntitiesHeadingText", resourceCulture);
            }
        }

        public static string SaveFieldDefinitionAltText {
            get {
                return ResourceManager.GetString("SaveFieldDefinitionAltText", resourceCulture);
            }
        }

        public static string SaveScheduleAltText {
            get {
                return ResourceManager.GetString("SaveScheduleAltText", resourceCulture);
            }
        }

        public static string ScheduleBaseOccurenceHeading {
            get {
                return ResourceManager.GetString("ScheduleBaseOccurenceHeading", resourceCulture);
            }
        }

        public static string ScheduleTimingPropertiesHeading {
            get {
                return ResourceManager.GetString("ScheduleTimingPropertiesHeading", resourceCulture);
            }
        }

        public static string SchemaApplicationLabelText {
            get {
                return ResourceManager.GetString("SchemaApplicationLabelText", resourceCulture);
            }
        }

        public static string SchemaHeadingText {
            get {
                return ResourceManager.GetString("SchemaHeadingText", resourceCulture);
            }
        }

        public static string SchemaProviderLegendText {
            get {
                return ResourceManager.GetString("SchemaProviderLegendText", resourceCulture);
            }
        }

        public static string SchemaProvidersAltText {
            get {
                return ResourceManager.GetString("SchemaProvidersAltText", resourceCulture);
            }
        }

        public static string SchemaProvidersTitle {
            get {
                return ResourceManager.GetString("SchemaProvidersTitle", resourceCulture);
            }
        }

        public static string SchemaResultName {
            get {
                return ResourceManager.GetString("SchemaResultName", resourceCulture);
            }
        }

        public static string SelectDeselectAllMessage {
            get {
                return ResourceManager.GetString("SelectDeselectAllMessage", resourceCulture);
            }
        }

        public static string SelectGroupSubmitValue {
            get {
                return ResourceManager.GetString("SelectGroupSubmitValue", resourceCulture);
            }
        }

        public static string TimingsHeadingText {
            get {
                return ResourceManager.GetString("TimingsHeadingText", resourceCulture);
            }
        }

        public static string TransformedConnectorConfigurationHeading {
            get {
                return ResourceManager.GetString("TransformedConnectorConfigurationHeading", resourceCulture);
            }
        }

        public static string TransformedConnectorsConfigurationHeading {
            get {
                return ResourceManager.GetString("TransformedConnectorsConfigurationHeading", resourceCulture);
            }
        }

        public static string UnknownConnectorText {
            get {
                return ResourceManager.GetString("UnknownConnectorText", resourceCulture);
            }
        }

        public static string UnknownTimingTypeMessageTemplate {
            get {
                return ResourceManager.GetString("UnknownTimingTypeMessageTemplate", resourceCulture);
            }
        }

        public static string UpdateConnectorHeadingTemplate {
            get {
                return ResourceManager.GetString("UpdateConnectorHeadingTemplate", resourceCulture);
            }
        }

        public static string UpdateConnectorLabel {
            get {
                return ResourceManager.GetString("UpdateConnectorLabel", resourceCulture);
            }
        }

        public static string UpdateEntitiesHeadingText {
            get {
                return ResourceManager.GetString("UpdateEntitiesHeadingText", resourceCulture);
            }
        }

        public static string UpdateEntitySchemaRowAltText {
            get {
                return ResourceManager.GetString("UpdateEntitySchemaRowAltText", resourceCulture);
            }
        }

        public static string UpdateSchemaLabel {
            get {
                return ResourceManager.GetString("UpdateSchemaLabel", resourceCulture);
            }
        }

        public static string UpdateSchemaRowCloseAltText {
            get {
                return ResourceManager.GetString("UpdateSchemaRowCloseAltText", resourceCulture);
            }
        }

        public static string UpdateSchemaRowFieldsUpdatedText {
            get {
                return ResourceManager.GetString("UpdateSchemaRowFieldsUpdatedText", resourceCulture);
            }
        }

        public static string UpdateSchemaRowPendingText {
            get {
                return ResourceManager.GetString("UpdateSchemaRowPendingText", resourceCulture);
            }
        }

        public static string UpdateSchemaRowSubmitText {
            get {
                return ResourceManager.GetString("UpdateSchemaRowSubmitText", resourceCulture);
            }
        }

        public static string UpdateSchemaText {
            get {
                return ResourceManager.GetString("UpdateSchemaText", resourceCulture);
            }
        }

        public static string UpdateText {
            get {
                return ResourceManager.GetString("UpdateText", resourceCulture);
            }
        }

        public static string UpdateTimingNullExceptionTemplate {
            get {
                return ResourceManager.GetString("UpdateTimingNullExceptionTemplate", resourceCulture);
            }
        }

        public static string ValidatorLegendTemplate {
            get {
                return ResourceManager.GetString("ValidatorLegendTemplate", resourceCulture);
            }
        }

        public static string WeeklyAtTimeCaption {
            get {
                return ResourceManager.GetString("WeeklyAtTimeCaption", resourceCulture);
            }
        }

        public static string WeeklyOnDayAtTimeFromDateDaysDescription {
            get {
                return ResourceManager.GetString("WeeklyOnDayAtTimeFromDateDaysDescription", resourceCulture);
            }
        }

        public static string WeeklyOnDayAtTimeFromDateDaysName {
            get {
                return ResourceManager.GetString("WeeklyOnDayAtTimeFromDateDaysName", resourceCulture);
            }
        }

        public static string WeeklyOnDayAtTimeFromDateNumberOfWeeksDescription {
            get {
                return ResourceManager.GetString("WeeklyOnDayAtTimeFromDateNumberOfWeeksDescription", resourceCulture);
            }
        }

        public static string WeeklyOnDayAtTimeFromDateNumberOfWeeksName {
            get {
                return ResourceManager.GetString("WeeklyOnDayAtTimeFromDateNumberOfWeeksName", resourceCulture);
            }
        }

        public static string WeeklyOnDayAtTimeFromDateStartDateDescription {
            get {
                return ResourceManager.GetString("WeeklyOnDayAtTimeFromDateStartDateDescription", resourceCulture);
            }
        }

        public static string WeeklyOnDayAtTimeFromDateStartDateName {
            get {
                return ResourceManager.GetString("WeeklyOnDayAtTimeFromDateStartDateName", resourceCulture);
            }
        }

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ConnectorControllerResources() {
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Connect.Web.Extensions.Connector.ConnectorControllerResources", typeof(ConnectorControllerResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
