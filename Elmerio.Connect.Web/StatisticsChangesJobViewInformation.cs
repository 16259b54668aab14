namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains view information related to the changes scenario.
    /// </summary>
    public class StatisticsChangesJobViewInformation : TalliedStatisticsJobViewInformationBase
    {
        // We don't need any more information than the tallied job information.
    }
}
