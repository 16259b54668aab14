namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADParameterBase"/> type.
  /// </summary>    
  public abstract class ADParameterBase : ADAttributeBase
  {
  }
}
