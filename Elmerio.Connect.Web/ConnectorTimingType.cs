/*
 * Lists two connector timing kinds, GetAllEntities and Polling.
 */
namespace Elmerio.Connect.Web
{
    public enum ConnectorTimingType
    {
        GetAllEntities, Polling
    }
}
