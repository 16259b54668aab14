/*
 * Abstract base for configuration exceptions that records the name of the engine involved. The
 * name is written under one constant entry by GetObjectData and read back by the serialization
 * constructor.
 */
namespace Elmerio.Product.EventBroker
{
  using System;
  using System.Runtime.Serialization;
  using ZenmeDor;

  [Serializable]
  public abstract class ConfigurationExceptionBase : ElmerioException
  {
    private const string EngineNameSerializationName = "EngineName";

    protected ConfigurationExceptionBase(SerializationInfo info, StreamingContext context) : base( info, context)
    {
      EngineName = info.GetString(EngineNameSerializationName);
    }
    protected ConfigurationExceptionBase(IElmerioEnginePlugInKey enginePlugInKey) : base()
    {
      // The key is checked before its Name is read, so a null key fails with
      // ArgumentNullException.
      if (enginePlugInKey == null)
      {
        throw new ArgumentNullException("enginePlugInKey");
      }
      EngineName = enginePlugInKey.Name;
    }
    protected string EngineName { get; private set; }
    #region ISerializable Members

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(EngineNameSerializationName, EngineName);
    }

    #endregion
  }
}
