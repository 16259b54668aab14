namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADCommitConfiguration"/> type.
  /// </summary>
  public class ADCommitConfiguration : ADParameterBase
  {
  }
}
