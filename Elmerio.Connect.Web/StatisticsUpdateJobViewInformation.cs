namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains view information related to the update task.
    /// </summary>
    public class StatisticsUpdateJobViewInformation : TalliedStatisticsJobViewInformationBase
    {
        // We don't need any more information than the tallied job information.
    }
}
