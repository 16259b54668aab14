namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADSyncChangesConfiguration"/> type.
  /// </summary>
  public class ADSyncChangesConfiguration : ADChangesConfigurationBase
  {
  }
}
