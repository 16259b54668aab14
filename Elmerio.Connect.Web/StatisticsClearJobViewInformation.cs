namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains view information related to the clear scenario.
    /// </summary>
    public class StatisticsClearJobViewInformation : StatisticsJobViewInformationBase
    {
        // We don't need any more information than the statistics job information.
    }
}
