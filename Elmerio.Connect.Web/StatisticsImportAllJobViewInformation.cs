namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains view information related to the import all scenario.
    /// </summary>
    public class StatisticsImportAllJobViewInformation : TalliedStatisticsJobViewInformationBase
    {
        // We don't need any more information than the task information.
    }
}
