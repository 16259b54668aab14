namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains view information related to insertion task.
    /// </summary>
    public class StatisticsInsertJobViewInformation : TalliedStatisticsJobViewInformationBase
    {
        // We don't need any more information than the tallied job information.
    }
}
