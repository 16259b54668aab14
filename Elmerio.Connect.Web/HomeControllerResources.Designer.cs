namespace Elmerio.Connect.Web
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    public class HomeControllerResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal HomeControllerResources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager temp = new ResourceManager("Elmerio.Connect.Web.Extensions.HomeControllerResources", typeof(HomeControllerResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string AdapterCountQueryName
        {
            get { return ResourceManager.GetString("AdapterCountQueryName", resourceCulture); }
        }

        public static string AdapterGroupIdQueryName
        {
            get { return ResourceManager.GetString("AdapterGroupIdQueryName", resourceCulture); }
        }

        public static string AlertFailedToDeserializeAlertTitle
        {
            get { return ResourceManager.GetString("AlertFailedToDeserializeAlertTitle", resourceCulture); }
        }

        public static string AlertFailedToDeserializeExceptionMessage
        {
            get { return ResourceManager.GetString("AlertFailedToDeserializeExceptionMessage", resourceCulture); }
        }

        public static string AlertFailedToRetrieveExceptionTemplate
        {
            get { return ResourceManager.GetString("AlertFailedToRetrieveExceptionTemplate", resourceCulture); }
        }

        public static string ConnectorCountQueryName
        {
            get { return ResourceManager.GetString("ConnectorCountQueryName", resourceCulture); }
        }

        public static string ConnectorGroupIdQueryName
        {
            get { return ResourceManager.GetString("ConnectorGroupIdQueryName", resourceCulture); }
        }

        public static string CurrentPercentageText
        {
            get { return ResourceManager.GetString("CurrentPercentageText", resourceCulture); }
        }

        public static string ErrorAltText
        {
            get { return ResourceManager.GetString("ErrorAltText", resourceCulture); }
        }

        public static string HomeAdaptersHeading
        {
            get { return ResourceManager.GetString("HomeAdaptersHeading", resourceCulture); }
        }

        public static string HomeAlertsHeading
        {
            get { return ResourceManager.GetString("HomeAlertsHeading", resourceCulture); }
        }

        public static string HomeConnectorsHeading
        {
            get { return ResourceManager.GetString("HomeConnectorsHeading", resourceCulture); }
        }

        public static string HomeGetAllEntitiesText
        {
            get { return ResourceManager.GetString("HomeGetAllEntitiesText", resourceCulture); }
        }

        public static string HomeLoadMoreAdaptersText
        {
            get { return ResourceManager.GetString("HomeLoadMoreAdaptersText", resourceCulture); }
        }

        public static string HomeLoadMoreConnectorsText
        {
            get { return ResourceManager.GetString("HomeLoadMoreConnectorsText", resourceCulture); }
        }

        public static string HomeNoAlertsText
        {
            get { return ResourceManager.GetString("HomeNoAlertsText", resourceCulture); }
        }

        public static string HomeNoOperationalAdaptersText
        {
            get { return ResourceManager.GetString("HomeNoOperationalAdaptersText", resourceCulture); }
        }

        public static string HomeNoOperationalConnectorsText
        {
            get { return ResourceManager.GetString("HomeNoOperationalConnectorsText", resourceCulture); }
        }

        public static string HomePollingText
        {
            get { return ResourceManager.GetString("HomePollingText", resourceCulture); }
        }

        public static string JobBlockedMessage
        {
            get { return ResourceManager.GetString("JobBlockedMessage", resourceCulture); }
        }

        public static string JobQueuedMessage
        {
            get { return ResourceManager.GetString("JobQueuedMessage", resourceCulture); }
        }

        public static string NotApplicableText
        {
            get { return ResourceManager.GetString("NotApplicableText", resourceCulture); }
        }

        public static string OperationNotCurrentRunningText
        {
            get { return ResourceManager.GetString("OperationNotCurrentRunningText", resourceCulture); }
        }

        public static string RenderChangeDetectionAlertTemplate
        {
            get { return ResourceManager.GetString("RenderChangeDetectionAlertTemplate", resourceCulture); }
        }

        public static string RenderConfigurationBackupAlertLinkText
        {
            get { return ResourceManager.GetString("RenderConfigurationBackupAlertLinkText", resourceCulture); }
        }

        public static string RenderConfigurationBackupAlertTemplate
        {
            get { return ResourceManager.GetString("RenderConfigurationBackupAlertTemplate", resourceCulture); }
        }

        public static string RenderConfigurationStoreAlertLinkText
        {
            get { return ResourceManager.GetString("RenderConfigurationStoreAlertLinkText", resourceCulture); }
        }

        public static string RenderConfigurationStoreAlertTemplate
        {
            get { return ResourceManager.GetString("RenderConfigurationStoreAlertTemplate", resourceCulture); }
        }

        public static string SchedulerDisableAlt
        {
            get { return ResourceManager.GetString("SchedulerDisableAlt", resourceCulture); }
        }

        public static string SchedulerDisableBtnText
        {
            get { return ResourceManager.GetString("SchedulerDisableBtnText", resourceCulture); }
        }

        public static string SchedulerDisabledAdapterMessage
        {
            get { return ResourceManager.GetString("SchedulerDisabledAdapterMessage", resourceCulture); }
        }

        public static string SchedulerDisabledConnectorMessage
        {
            get { return ResourceManager.GetString("SchedulerDisabledConnectorMessage", resourceCulture); }
        }

        public static string SchedulerDisabledMessage
        {
            get { return ResourceManager.GetString("SchedulerDisabledMessage", resourceCulture); }
        }

        public static string SchedulerEnableAlt
        {
            get { return ResourceManager.GetString("SchedulerEnableAlt", resourceCulture); }
        }

        public static string SchedulerEnableBtnText
        {
            get { return ResourceManager.GetString("SchedulerEnableBtnText", resourceCulture); }
        }

        public static string SchedulerEnabledMessage
        {
            get { return ResourceManager.GetString("SchedulerEnabledMessage", resourceCulture); }
        }

        public static string SchedulerFailedStartMessage
        {
            get { return ResourceManager.GetString("SchedulerFailedStartMessage", resourceCulture); }
        }

        public static string SchedulerHeading
        {
            get { return ResourceManager.GetString("SchedulerHeading", resourceCulture); }
        }

        public static string SchedulerStateName
        {
            get { return ResourceManager.GetString("SchedulerStateName", resourceCulture); }
        }
    }
}
