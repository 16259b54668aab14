namespace Elmerio.Connect.Web.Extensions {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AdapterResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdapterResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Connect.Web.Extensions.AdapterResources", typeof(AdapterResources).Assembly);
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
        
        public static string AcknowledgementsHeading {
            get {
                return ResourceManager.GetString("AcknowledgementsHeading", resourceCulture);
            }
        }
        
        public static string AdapterAddTransformationButtonAltText {
            get {
                return ResourceManager.GetString("AdapterAddTransformationButtonAltText", resourceCulture);
            }
        }
        
        public static string AdapterAddTransformationButtonText {
            get {
                return ResourceManager.GetString("AdapterAddTransformationButtonText", resourceCulture);
            }
        }

        public static string AdapterBaseConnectorLabel {
            get {
                return ResourceManager.GetString("AdapterBaseConnectorLabel", resourceCulture);
            }
        }
        
        public static string AdapterCommentDescription {
            get {
                return ResourceManager.GetString("AdapterCommentDescription", resourceCulture);
            }
        }
        
        public static string AdapterCommentLabel {
            get {
                return ResourceManager.GetString("AdapterCommentLabel", resourceCulture);
            }
        }
        
        public static string AdapterConfigurationLegendText {
            get {
                return ResourceManager.GetString("AdapterConfigurationLegendText", resourceCulture);
            }
        }
        
        public static string AdapterContainerNameDescription {
            get {
                return ResourceManager.GetString("AdapterContainerNameDescription", resourceCulture);
            }
        }
        
        public static string AdapterContainerNameLabel {
            get {
                return ResourceManager.GetString("AdapterContainerNameLabel", resourceCulture);
            }
        }
        
        public static string AdapterContextSettingsDescription {
            get {
                return ResourceManager.GetString("AdapterContextSettingsDescription", resourceCulture);
            }
        }
        
        public static string AdapterContextSettingsLegendText {
            get {
                return ResourceManager.GetString("AdapterContextSettingsLegendText", resourceCulture);
            }
        }
        
        public static string AdapterCurrentlyRunningAltText {
            get {
                return ResourceManager.GetString("AdapterCurrentlyRunningAltText", resourceCulture);
            }
        }
        
        public static string AdapterDetailsHeading {
            get {
                return ResourceManager.GetString("AdapterDetailsHeading", resourceCulture);
            }
        }
        
        public static string AdapterDetailsText {
            get {
                return ResourceManager.GetString("AdapterDetailsText", resourceCulture);
            }
        }
        
        public static string AdapterDisableBtnText {
            get {
                return ResourceManager.GetString("AdapterDisableBtnText", resourceCulture);
            }
        }
        
        public static string AdapterDisabledMessage {
            get {
                return ResourceManager.GetString("AdapterDisabledMessage", resourceCulture);
            }
        }
        
        public static string AdapterDisabledText {
            get {
                return ResourceManager.GetString("AdapterDisabledText", resourceCulture);
            }
        }
        
        public static string AdapterEnableBtnText {
            get {
                return ResourceManager.GetString("AdapterEnableBtnText", resourceCulture);
            }
        }
        
        public static string AdapterEnabledText {
            get {
                return ResourceManager.GetString("AdapterEnabledText", resourceCulture);
            }
        }
        
        public static string AdapterEngineXsltConfigurationAltText {
            get {
                return ResourceManager.GetString("AdapterEngineXsltConfigurationAltText", resourceCulture);
            }
        }
        
        public static string AdapterFunctionsBtnText {
            get {
                return ResourceManager.GetString("AdapterFunctionsBtnText", resourceCulture);
            }
        }
        
        public static string AdapterFunctionsBtnTitle {
            get {
                return ResourceManager.GetString("AdapterFunctionsBtnTitle", resourceCulture);
            }
        }
        
        public static string AdapterIdOverrideCheckboxLabel {
            get {
                return ResourceManager.GetString("AdapterIdOverrideCheckboxLabel", resourceCulture);
            }
        }
        
        public static string AdapterIdOverrideDescription {
            get {
                return ResourceManager.GetString("AdapterIdOverrideDescription", resourceCulture);
            }
        }
        
        public static string AdapterIdOverrideLabel {
            get {
                return ResourceManager.GetString("AdapterIdOverrideLabel", resourceCulture);
            }
        }
        
        public static string AdapterInhibitedIconAltText {
            get {
                return ResourceManager.GetString("AdapterInhibitedIconAltText", resourceCulture);
            }
        }
        
        public static string AdapterInhibitedSpannerText {
            get {
                return ResourceManager.GetString("AdapterInhibitedSpannerText", resourceCulture);
            }
        }
        
        public static string AdapterInhibitedText {
            get {
                return ResourceManager.GetString("AdapterInhibitedText", resourceCulture);
            }
        }
        
        public static string AdapterNameDescription {
            get {
                return ResourceManager.GetString("AdapterNameDescription", resourceCulture);
            }
        }
        
        public static string AdapterNameLabel {
            get {
                return ResourceManager.GetString("AdapterNameLabel", resourceCulture);
            }
        }
        
        public static string AdapterObjectClassLabel {
            get {
                return ResourceManager.GetString("AdapterObjectClassLabel", resourceCulture);
            }
        }
        
        public static string AdapterPreviewFormat {
            get {
                return ResourceManager.GetString("AdapterPreviewFormat", resourceCulture);
            }
        }
        
        public static string AdapterRequiresContainerNameUniquenessText {
            get {
                return ResourceManager.GetString("AdapterRequiresContainerNameUniquenessText", resourceCulture);
            }
        }
        
        public static string AdapterRequiresContainerNameValidationText {
            get {
                return ResourceManager.GetString("AdapterRequiresContainerNameValidationText", resourceCulture);
            }
        }
        
        public static string AdapterRequiresDisplayNameValidationText {
            get {
                return ResourceManager.GetString("AdapterRequiresDisplayNameValidationText", resourceCulture);
            }
        }
        
        public static string AdapterRequiresObjectClassUniquenessText {
            get {
                return ResourceManager.GetString("AdapterRequiresObjectClassUniquenessText", resourceCulture);
            }
        }
        
        public static string AdapterRequiresObjectClassValidationText {
            get {
                return ResourceManager.GetString("AdapterRequiresObjectClassValidationText", resourceCulture);
            }
        }
        
        public static string AdapterSchemaFailedNoReasonGivenMessage {
            get {
                return ResourceManager.GetString("AdapterSchemaFailedNoReasonGivenMessage", resourceCulture);
            }
        }
        
        public static string AdapterSchemaLabel {
            get {
                return ResourceManager.GetString("AdapterSchemaLabel", resourceCulture);
            }
        }
        
        public static string AdapterSchemaNotCompliantMessage {
            get {
                return ResourceManager.GetString("AdapterSchemaNotCompliantMessage", resourceCulture);
            }
        }
        
        public static string AdaptersDeletedMessage {
            get {
                return ResourceManager.GetString("AdaptersDeletedMessage", resourceCulture);
            }
        }
        
        public static string AdapterSelectGroupSubmitValue {
            get {
                return ResourceManager.GetString("AdapterSelectGroupSubmitValue", resourceCulture);
            }
        }
        
        public static string AdaptersLabel {
            get {
                return ResourceManager.GetString("AdaptersLabel", resourceCulture);
            }
        }
        
        public static string AdapterSpannerText {
            get {
                return ResourceManager.GetString("AdapterSpannerText", resourceCulture);
            }
        }
        
        public static string AdapterStateLabel {
            get {
                return ResourceManager.GetString("AdapterStateLabel", resourceCulture);
            }
        }
        
        public static string AdapterSuccessfullyAddedToCompositeMessageTemplate {
            get {
                return ResourceManager.GetString("AdapterSuccessfullyAddedToCompositeMessageTemplate", resourceCulture);
            }
        }
        
        public static string AdapterSuccessfullyDeletedMessageTemplate {
            get {
                return ResourceManager.GetString("AdapterSuccessfullyDeletedMessageTemplate", resourceCulture);
            }
        }
        
        public static string AddAdapterAltText {
            get {
                return ResourceManager.GetString("AddAdapterAltText", resourceCulture);
            }
        }
        
        public static string AddAdapterHeading {
            get {
                return ResourceManager.GetString("AddAdapterHeading", resourceCulture);
            }
        }
        
        public static string AddDNAltText {
            get {
                return ResourceManager.GetString("AddDNAltText", resourceCulture);
            }
        }
        
        public static string AddEntitiesHeadingText {
            get {
                return ResourceManager.GetString("AddEntitiesHeadingText", resourceCulture);
            }
        }
        
        public static string AddTransformationHereAltText {
            get {
                return ResourceManager.GetString("AddTransformationHereAltText", resourceCulture);
            }
        }
        
        public static string AddTransformationToEndAltText {
            get {
                return ResourceManager.GetString("AddTransformationToEndAltText", resourceCulture);
            }
        }
        
        public static string AddTransformationToFrontAltText {
            get {
                return ResourceManager.GetString("AddTransformationToFrontAltText", resourceCulture);
            }
        }
        
        public static string AdvancedOperationsLegendText {
            get {
                return ResourceManager.GetString("AdvancedOperationsLegendText", resourceCulture);
            }
        }
        
        public static string BaseAdapterNameLabel {
            get {
                return ResourceManager.GetString("BaseAdapterNameLabel", resourceCulture);
            }
        }
        
        public static string BaseConnectorDisabledText {
            get {
                return ResourceManager.GetString("BaseConnectorDisabledText", resourceCulture);
            }
        }
        
        public static string BaseConnectorEnabledText {
            get {
                return ResourceManager.GetString("BaseConnectorEnabledText", resourceCulture);
            }
        }
        
        public static string BaseConnectorLabel {
            get {
                return ResourceManager.GetString("BaseConnectorLabel", resourceCulture);
            }
        }
        
        public static string BaseConnectorNotFoundMessageText {
            get {
                return ResourceManager.GetString("BaseConnectorNotFoundMessageText", resourceCulture);
            }
        }
        
        public static string ChooseBaseConnectorForAdapterMessage {
            get {
                return ResourceManager.GetString("ChooseBaseConnectorForAdapterMessage", resourceCulture);
            }
        }
        
        public static string ClearAdapterChangesAltText {
            get {
                return ResourceManager.GetString("ClearAdapterChangesAltText", resourceCulture);
            }
        }
        
        public static string ClearAdapterChangesButton {
            get {
                return ResourceManager.GetString("ClearAdapterChangesButton", resourceCulture);
            }
        }
        
        public static string ClearAdapterConfirmationQuestion {
            get {
                return ResourceManager.GetString("ClearAdapterConfirmationQuestion", resourceCulture);
            }
        }
        
        public static string ClearAdapterContexAltText {
            get {
                return ResourceManager.GetString("ClearAdapterContexAltText", resourceCulture);
            }
        }
        
        public static string ClearAdapterContextButton {
            get {
                return ResourceManager.GetString("ClearAdapterContextButton", resourceCulture);
            }
        }
        
        public static string ClearAdaptersConfirmationQuestion {
            get {
                return ResourceManager.GetString("ClearAdaptersConfirmationQuestion", resourceCulture);
            }
        }
        
        public static string ClearAdapterText {
            get {
                return ResourceManager.GetString("ClearAdapterText", resourceCulture);
            }
        }
        
        public static string ClearAdapterWarningMessageTemplate {
            get {
                return ResourceManager.GetString("ClearAdapterWarningMessageTemplate", resourceCulture);
            }
        }
        
        public static string ClearEntitiesHeadingText {
            get {
                return ResourceManager.GetString("ClearEntitiesHeadingText", resourceCulture);
            }
        }
        
        public static string CompareAdaptersText {
            get {
                return ResourceManager.GetString("CompareAdaptersText", resourceCulture);
            }
        }
        
        public static string ConfigureAdapterDescription {
            get {
                return ResourceManager.GetString("ConfigureAdapterDescription", resourceCulture);
            }
        }
        
        public static string ConfigureAdapterHeading {
            get {
                return ResourceManager.GetString("ConfigureAdapterHeading", resourceCulture);
            }
        }
        
        public static string ConfigureAdapterSetDNMissingTemplate {
            get {
                return ResourceManager.GetString("ConfigureAdapterSetDNMissingTemplate", resourceCulture);
            }
        }
        
        public static string ConfigureDNGenerationDescription {
            get {
                return ResourceManager.GetString("ConfigureDNGenerationDescription", resourceCulture);
            }
        }
        
        public static string CopyAdapterAltText {
            get {
                return ResourceManager.GetString("CopyAdapterAltText", resourceCulture);
            }
        }
        
        public static string CopyAdapterContainerNameDescription {
            get {
                return ResourceManager.GetString("CopyAdapterContainerNameDescription", resourceCulture);
            }
        }
        
        public static string CopyAdapterContainerNameLabel {
            get {
                return ResourceManager.GetString("CopyAdapterContainerNameLabel", resourceCulture);
            }
        }
        
        public static string CopyAdapterHeading {
            get {
                return ResourceManager.GetString("CopyAdapterHeading", resourceCulture);
            }
        }
        
        public static string CopyAdapterNameDescription {
            get {
                return ResourceManager.GetString("CopyAdapterNameDescription", resourceCulture);
            }
        }
        
        public static string CopyAdapterNameLabel {
            get {
                return ResourceManager.GetString("CopyAdapterNameLabel", resourceCulture);
            }
        }
        
        public static string CopyAdapterObjectClassDescription {
            get {
                return ResourceManager.GetString("CopyAdapterObjectClassDescription", resourceCulture);
            }
        }
        
        public static string CopyAdapterObjectClassLabel {
            get {
                return ResourceManager.GetString("CopyAdapterObjectClassLabel", resourceCulture);
            }
        }
        
        public static string CopySubmitText {
            get {
                return ResourceManager.GetString("CopySubmitText", resourceCulture);
            }
        }
        
        public static string CopyTransformationControllerDuplicateMappingsText {
            get {
                return ResourceManager.GetString("CopyTransformationControllerDuplicateMappingsText", resourceCulture);
            }
        }
        
        public static string CopyTransformationMissingMappingsText {
            get {
                return ResourceManager.GetString("CopyTransformationMissingMappingsText", resourceCulture);
            }
        }
        
        public static string CurrentEntityCountForAdapterText {
            get {
                return ResourceManager.GetString("CurrentEntityCountForAdapterText", resourceCulture);
            }
        }
        
        public static string CurrentlyRunningLabel {
            get {
                return ResourceManager.GetString("CurrentlyRunningLabel", resourceCulture);
            }
        }

        public static string CurrentPendingChangesCountForAdapterText {
            get {
                return ResourceManager.GetString("CurrentPendingChangesCountForAdapterText", resourceCulture);
            }
        }
        
        public static string DefaultTransformationDescriptionLine1Text {
            get {
                return ResourceManager.GetString("DefaultTransformationDescriptionLine1Text", resourceCulture);
            }
        }
        
        public static string DefaultTransformationDescriptionLine2Text {
            get {
                return ResourceManager.GetString("DefaultTransformationDescriptionLine2Text", resourceCulture);
            }
        }
        
        public static string DeleteAdapterAltText {
            get {
                return ResourceManager.GetString("DeleteAdapterAltText", resourceCulture);
            }
        }
        
        public static string DeleteAdapterConfirmationFinalWarning {
            get {
                return ResourceManager.GetString("DeleteAdapterConfirmationFinalWarning", resourceCulture);
            }
        }
        
        public static string DeleteAdapterConfirmationInitialWarning {
            get {
                return ResourceManager.GetString("DeleteAdapterConfirmationInitialWarning", resourceCulture);
            }
        }
        
        public static string DeleteAdapterConfirmationWarningText {
            get {
                return ResourceManager.GetString("DeleteAdapterConfirmationWarningText", resourceCulture);
            }
        }
        
        public static string DeleteAdaptersText {
            get {
                return ResourceManager.GetString("DeleteAdaptersText", resourceCulture);
            }
        }
        
        public static string DeleteAdapterWarningDescriptionText {
            get {
                return ResourceManager.GetString("DeleteAdapterWarningDescriptionText", resourceCulture);
            }
        }
        
        public static string DeleteDNGeneratorComponentAltText {
            get {
                return ResourceManager.GetString("DeleteDNGeneratorComponentAltText", resourceCulture);
            }
        }
        
        public static string DeleteDNGeneratorComponentButtonText {
            get {
                return ResourceManager.GetString("DeleteDNGeneratorComponentButtonText", resourceCulture);
            }
        }
        
        public static string DeleteEntitiesHeadingText {
            get {
                return ResourceManager.GetString("DeleteEntitiesHeadingText", resourceCulture);
            }
        }
        
        public static string DeleteTransformationAltText {
            get {
                return ResourceManager.GetString("DeleteTransformationAltText", resourceCulture);
            }
        }
        
        public static string DeleteTransformationConfirmationFinalWarning {
            get {
                return ResourceManager.GetString("DeleteTransformationConfirmationFinalWarning", resourceCulture);
            }
        }
        
        public static string DeleteTransformationConfirmationInitialWarning {
            get {
                return ResourceManager.GetString("DeleteTransformationConfirmationInitialWarning", resourceCulture);
            }
        }
        
        public static string DeleteTransformationWarningDescription {
            get {
                return ResourceManager.GetString("DeleteTransformationWarningDescription", resourceCulture);
            }
        }

        public static string DisableAdapterImageAltText {
            get {
                return ResourceManager.GetString("DisableAdapterImageAltText", resourceCulture);
            }
        }
        
        public static string DistinctLabel {
            get {
                return ResourceManager.GetString("DistinctLabel", resourceCulture);
            }
        }
        
        public static string DistinguishedNameTemplateDescription {
            get {
                return ResourceManager.GetString("DistinguishedNameTemplateDescription", resourceCulture);
            }
        }
        
        public static string DistinguishedNameTemplateLabel {
            get {
                return ResourceManager.GetString("DistinguishedNameTemplateLabel", resourceCulture);
            }
        }
        
        public static string DNFielDNStandardsMessage {
            get {
                return ResourceManager.GetString("DNFielDNStandardsMessage", resourceCulture);
            }
        }
        
        public static string DNFormatLabel {
            get {
                return ResourceManager.GetString("DNFormatLabel", resourceCulture);
            }
        }
        
        public static string DownloadOriginalConfigurationLabel {
            get {
                return ResourceManager.GetString("DownloadOriginalConfigurationLabel", resourceCulture);
            }
        }
        
        public static string DownloadTransformedConfigurationLabel {
            get {
                return ResourceManager.GetString("DownloadTransformedConfigurationLabel", resourceCulture);
            }
        }
        
        public static string EditAdapterAltText {
            get {
                return ResourceManager.GetString("EditAdapterAltText", resourceCulture);
            }
        }
        
        public static string EditAdapterDnTemplateAltText {
            get {
                return ResourceManager.GetString("EditAdapterDnTemplateAltText", resourceCulture);
            }
        }
        
        public static string EditDNGeneratorComponentAltText {
            get {
                return ResourceManager.GetString("EditDNGeneratorComponentAltText", resourceCulture);
            }
        }
        
        public static string EnableAdapterImageAltText {
            get {
                return ResourceManager.GetString("EnableAdapterImageAltText", resourceCulture);
            }
        }
        
        public static string EntityCountLabelText {
            get {
                return ResourceManager.GetString("EntityCountLabelText", resourceCulture);
            }
        }

        public static string EntitySearchForPendingChangesTitleTemplate {
            get {
                return ResourceManager.GetString("EntitySearchForPendingChangesTitleTemplate", resourceCulture);
            }
        }
        
        public static string EntitySearchTitle {
            get {
                return ResourceManager.GetString("EntitySearchTitle", resourceCulture);
            }
        }
        
        public static string EntitySearchTitleTemplate {
            get {
                return ResourceManager.GetString("EntitySearchTitleTemplate", resourceCulture);
            }
        }
        
        public static string FailingAdapterSchemaConfigurationMessage {
            get {
                return ResourceManager.GetString("FailingAdapterSchemaConfigurationMessage", resourceCulture);
            }
        }
        
        public static string FunctionMenuBtnText {
            get {
                return ResourceManager.GetString("FunctionMenuBtnText", resourceCulture);
            }
        }
        
        public static string FunctionMenuBtnTitle {
            get {
                return ResourceManager.GetString("FunctionMenuBtnTitle", resourceCulture);
            }
        }

        public static string ImportChangesHeadingText {
            get {
                return ResourceManager.GetString("ImportChangesHeadingText", resourceCulture);
            }
        }

        public static string ImportChangesNoEntities {
            get {
                return ResourceManager.GetString("ImportChangesNoEntities", resourceCulture);
            }
        }

        public static string ImportHeadingText {
            get {
                return ResourceManager.GetString("ImportHeadingText", resourceCulture);
            }
        }

        public static string IndexAdapterHeading {
            get {
                return ResourceManager.GetString("IndexAdapterHeading", resourceCulture);
            }
        }
        
        public static string IndexClearAdaptersAltText {
            get {
                return ResourceManager.GetString("IndexClearAdaptersAltText", resourceCulture);
            }
        }
        
        public static string IndexDeleteAdaptersAltText {
            get {
                return ResourceManager.GetString("IndexDeleteAdaptersAltText", resourceCulture);
            }
        }
        
        public static string IndexDisableAdaptersAltText {
            get {
                return ResourceManager.GetString("IndexDisableAdaptersAltText", resourceCulture);
            }
        }
        
        public static string IndexEnableAdaptersAltText {
            get {
                return ResourceManager.GetString("IndexEnableAdaptersAltText", resourceCulture);
            }
        }
        
        public static string IndexNoAdaptersMessage {
            get {
                return ResourceManager.GetString("IndexNoAdaptersMessage", resourceCulture);
            }
        }
        
        public static string IndexNoSelectedAdaptersMessage {
            get {
                return ResourceManager.GetString("IndexNoSelectedAdaptersMessage", resourceCulture);
            }
        }
        
        public static string IndexStandardAdapterHeading {
            get {
                return ResourceManager.GetString("IndexStandardAdapterHeading", resourceCulture);
            }
        }
        
        public static string InvalidSelectionTypeTemplate {
            get {
                return ResourceManager.GetString("InvalidSelectionTypeTemplate", resourceCulture);
            }
        }
        
        public static string InvalidWindowTypeTemplate {
            get {
                return ResourceManager.GetString("InvalidWindowTypeTemplate", resourceCulture);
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

        public static string LastRunTotalChangesLabel {
            get {
                return ResourceManager.GetString("LastRunTotalChangesLabel", resourceCulture);
            }
        }

        public static string LastRunTotalEntitiesLabel {
            get {
                return ResourceManager.GetString("LastRunTotalEntitiesLabel", resourceCulture);
            }
        }

        public static string MoveAdapterText {
            get {
                return ResourceManager.GetString("MoveAdapterText", resourceCulture);
            }
        }
        
        public static string MultipleObjectClassesForStandardMessage {
            get {
                return ResourceManager.GetString("MultipleObjectClassesForStandardMessage", resourceCulture);
            }
        }
        
        public static string NoAdaptersSelectedMessage {
            get {
                return ResourceManager.GetString("NoAdaptersSelectedMessage", resourceCulture);
            }
        }
        
        public static string NoMultiPartComponentsExistMessage {
            get {
                return ResourceManager.GetString("NoMultiPartComponentsExistMessage", resourceCulture);
            }
        }
        
        public static string NoSourceConnectorsMessage {
            get {
                return ResourceManager.GetString("NoSourceConnectorsMessage", resourceCulture);
            }
        }
        
        public static string ObjectClassDescription {
            get {
                return ResourceManager.GetString("ObjectClassDescription", resourceCulture);
            }
        }
        
        public static string ObjectClassLabel {
            get {
                return ResourceManager.GetString("ObjectClassLabel", resourceCulture);
            }
        }

        public static string PendingChangesEntitySearchTitle {
            get {
                return ResourceManager.GetString("PendingChangesEntitySearchTitle", resourceCulture);
            }
        }

        public static string PickAnotherConnectorText {
            get {
                return ResourceManager.GetString("PickAnotherConnectorText", resourceCulture);
            }
        }

        public static string PreviewTransformationSchemaHeading {
            get {
                return ResourceManager.GetString("PreviewTransformationSchemaHeading", resourceCulture);
            }
        }
        
        public static string PreviewTransformationSchemaMessage {
            get {
                return ResourceManager.GetString("PreviewTransformationSchemaMessage", resourceCulture);
            }
        }
        
        public static string RenameTransformationMissingMappingsText {
            get {
                return ResourceManager.GetString("RenameTransformationMissingMappingsText", resourceCulture);
            }
        }
        
        public static string SaveAdapterAltText {
            get {
                return ResourceManager.GetString("SaveAdapterAltText", resourceCulture);
            }
        }
        
        public static string SaveDnTemplateButton {
            get {
                return ResourceManager.GetString("SaveDnTemplateButton", resourceCulture);
            }
        }
        
        public static string SaveDnTemplateButtonAltText {
            get {
                return ResourceManager.GetString("SaveDnTemplateButtonAltText", resourceCulture);
            }
        }
        
        public static string SaveEntitiesHeadingText {
            get {
                return ResourceManager.GetString("SaveEntitiesHeadingText", resourceCulture);
            }
        }
        
        public static string SchemaContributionErrorsMessage {
            get {
                return ResourceManager.GetString("SchemaContributionErrorsMessage", resourceCulture);
            }
        }

        public static string SelectAdaptersLabel {
            get {
                return ResourceManager.GetString("SelectAdaptersLabel", resourceCulture);
            }
        }

        public static string SelectBaseConnectorDescription {
            get {
                return ResourceManager.GetString("SelectBaseConnectorDescription", resourceCulture);
            }
        }
        
        public static string SelectBaseConnectorLabel {
            get {
                return ResourceManager.GetString("SelectBaseConnectorLabel", resourceCulture);
            }
        }
        
        public static string SelectConnectorForMoreInformationMessage {
            get {
                return ResourceManager.GetString("SelectConnectorForMoreInformationMessage", resourceCulture);
            }
        }
        
        public static string SelectConnectorSubmitText {
            get {
                return ResourceManager.GetString("SelectConnectorSubmitText", resourceCulture);
            }
        }

        public static string SelectDeselectAllText {
            get {
                return ResourceManager.GetString("SelectDeselectAllText", resourceCulture);
            }
        }

        public static string SimulateChangeAdapterAltText {
            get {
                return ResourceManager.GetString("SimulateChangeAdapterAltText", resourceCulture);
            }
        }

        public static string SimulateChangeAdapterButton {
            get {
                return ResourceManager.GetString("SimulateChangeAdapterButton", resourceCulture);
            }
        }

        public static string SourceAdapterLabel {
            get {
                return ResourceManager.GetString("SourceAdapterLabel", resourceCulture);
            }
        }
        
        public static string StatisticsStartedLabel {
            get {
                return ResourceManager.GetString("StatisticsStartedLabel", resourceCulture);
            }
        }
        
        public static string TargetCompositeAdapterLabel {
            get {
                return ResourceManager.GetString("TargetCompositeAdapterLabel", resourceCulture);
            }
        }
        
        public static string TransformationAddNoFieldsMessage {
            get {
                return ResourceManager.GetString("TransformationAddNoFieldsMessage", resourceCulture);
            }
        }
        
        public static string TransformationConnectorNotFoundText {
            get {
                return ResourceManager.GetString("TransformationConnectorNotFoundText", resourceCulture);
            }
        }

        public static string TransformationDnText {
            get {
                return ResourceManager.GetString("TransformationDnText", resourceCulture);
            }
        }

        public static string TransformationExtendedConfigurationLabel {
            get {
                return ResourceManager.GetString("TransformationExtendedConfigurationLabel", resourceCulture);
            }
        }
        
        public static string TransformationExtendedInformationLegendText {
            get {
                return ResourceManager.GetString("TransformationExtendedInformationLegendText", resourceCulture);
            }
        }
        
        public static string TransformationFunctionSectionText {
            get {
                return ResourceManager.GetString("TransformationFunctionSectionText", resourceCulture);
            }
        }
        
        public static string TransformationGroupOnText {
            get {
                return ResourceManager.GetString("TransformationGroupOnText", resourceCulture);
            }
        }
        
        public static string TransformationInText {
            get {
                return ResourceManager.GetString("TransformationInText", resourceCulture);
            }
        }
        
        public static string TransformationJoinOnText {
            get {
                return ResourceManager.GetString("TransformationJoinOnText", resourceCulture);
            }
        }
        
        public static string TransformationMapText {
            get {
                return ResourceManager.GetString("TransformationMapText", resourceCulture);
            }
        }
        
        public static string TransformationModifiesNoFieldsMessage {
            get {
                return ResourceManager.GetString("TransformationModifiesNoFieldsMessage", resourceCulture);
            }
        }
        
        public static string TransformationPurposeFunctionSectionText {
            get {
                return ResourceManager.GetString("TransformationPurposeFunctionSectionText", resourceCulture);
            }
        }
        
        public static string TransformationSelectText {
            get {
                return ResourceManager.GetString("TransformationSelectText", resourceCulture);
            }
        }
        
        public static string TransformationWhereText {
            get {
                return ResourceManager.GetString("TransformationWhereText", resourceCulture);
            }
        }
        
        public static string TransformedAdapterConfigurationHeading {
            get {
                return ResourceManager.GetString("TransformedAdapterConfigurationHeading", resourceCulture);
            }
        }
        
        public static string TransformedAdaptersConfigurationHeading {
            get {
                return ResourceManager.GetString("TransformedAdaptersConfigurationHeading", resourceCulture);
            }
        }
        
        public static string UnableToEnableAdapterImageAltText {
            get {
                return ResourceManager.GetString("UnableToEnableAdapterImageAltText", resourceCulture);
            }
        }

        public static string UnknownTransformationText {
            get {
                return ResourceManager.GetString("UnknownTransformationText", resourceCulture);
            }
        }

        public static string UpdateEntitiesHeadingText {
            get {
                return ResourceManager.GetString("UpdateEntitiesHeadingText", resourceCulture);
            }
        }

        public static string UseAdvancedViewLabelText {
            get {
                return ResourceManager.GetString("UseAdvancedViewLabelText", resourceCulture);
            }
        }
    }
}
