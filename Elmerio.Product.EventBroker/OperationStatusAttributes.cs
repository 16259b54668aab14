/*
 * Holds the XML element and attribute names shared by the factories that read status XML and the
 * adapter that writes timing XML, so reading and writing agree on every name. Each name is a plain
 * string converted implicitly to an XName with no namespace, so changing any value changes the
 * format on both sides.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public static class OperationStatusAttributes
    {
        #region Common Details
        public static readonly XName OperationListElementName = "OperationList";
        #endregion

        #region Operations
        public static readonly XName OperationsElementName = "Operations";
        public static readonly XName OperationElementName = "Operation";

        public static readonly XName OperationIdAttributeName = "operationId";
        /// <summary>
        /// Although grouped with the operation names, this attribute is read from the OperationList
        /// element itself by OperationListStatusFactory.
        /// </summary>
        public static readonly XName OperationListEnabledAttribute = "enabled";
        #endregion

        #region Timings
        public static readonly XName TimingsElementName = "Timings";

        public static readonly XName TimingElementName = "Timing";

        public static readonly XName TimingIdAttributeName = "timingId";
        public static readonly XName TimingNextRunAttributeName = "nextRun";
        public static readonly XName TimingRunningAttributeName = "running";

        #endregion
        
        #region Details Attributes
        /// <summary>
        /// Both step attributes are optional and are parsed as integers, leaving null when absent
        /// or not numeric.
        /// </summary>
        public static readonly XName OperationListCurrentStepAttributeName = "currentStep";
        public static readonly XName OperationListTotalStepsAttributeName = "totalSteps";

        public static readonly XName OperationListIdAttributeName = "operationListId";
        #endregion

        #region Execution Attributes
        public static readonly XName OperationExecutionElementName = "Execution";
        public static readonly XName OperationExecutionBeginAttributeName = "beginTime";
        public static readonly XName OperationExecutionEndAttributeName = "endTime";
        #endregion

        #region Attempt Attributes

        public static readonly XName OperationAttemptElementName = "Attempt";
        public static readonly XName OperationAttemptRetryCountAttributeName = "retryCount";
        public static readonly XName OperationAttemptMessageAttributeName = "message";
        public static readonly XName OperationAttemptStoppedAttributeName = "stoppedOperation";
        #endregion

        #region TimingsAttributes
        /// <summary>
        /// Written by TimingStatusAdapter and read by TimingStatusFactory on the same Timing
        /// element as the other timing attributes.
        /// </summary>
        public static readonly XName TimeToNextRunAttributeName = "timeToNextRun";
        #endregion
    }
}
