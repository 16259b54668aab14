namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains view information related to save task.
    /// </summary>
    public class StatisticsSaveJobViewInformation : TalliedStatisticsJobViewInformationBase
    {
        // We don't need any more information than the tallied job information.
    }
}
