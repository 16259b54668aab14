namespace Elmerio.Connect.Web.Client
{
    using System.CodeDom.Compiler;
    using ZenmeDor;
    using System.Collections.ObjectModel;

    [GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface IAlertClient
    {
        System.Threading.Tasks.Task<ObservableCollection<ZenmeDor.RemotingAlertInformation>> GetCurrentAlertsAsync(); 
        System.Threading.Tasks.Task<ObservableCollection<ZenmeDor.RemotingAlertInformation>> GetCurrentAlertsAsync(System.Threading.CancellationToken cancellationToken);
    }
}
