namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADChangesConfiguration"/> type.
  /// </summary>
  public class ADChangesConfiguration : ADChangesConfigurationBase
  {
    /// <summary>Gets or sets a value indicating whether to scan for tombstoned entries</summary>
    public bool CheckTombstone { get; set; }

    /// <summary>
    /// Gets or sets the tombstone filter.
    /// </summary>
    public string TombstoneFilter { get; set; }
  }
}
