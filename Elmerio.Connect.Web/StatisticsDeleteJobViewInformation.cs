namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains view information related to delete task.
    /// </summary>
    public class StatisticsDeleteJobViewInformation : TalliedStatisticsJobViewInformationBase
    {
        // We don't need any more information than the tallied job information.
    }
}
