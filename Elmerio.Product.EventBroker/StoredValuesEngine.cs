using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using System.Threading;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Implements the stored values engine, which allows access to the events broker stored values collection.
  /// </summary>
  public class StoredValuesEngine : IStoredValuesEngine
  {
    /// <summary>
    /// The name of the file that contains the stored values collection saved to isolated storage
    /// 
    /// </summary>
    private const string StoredValuesIsolatedStorageFilePath = "EventBrokerStoredValues.xml";

    /// <summary>
    /// Mutex to control access to the stored values store.
    /// </summary>
    private readonly static Mutex Mutex = new Mutex();

    /// <summary>
    /// The known types used by the DataContractSerializer to serialize the stored values collection.
    /// </summary>
    private readonly static IEnumerable<Type> KnownTypes = new[] { typeof(Dictionary<string, Guid>), typeof(Dictionary<Guid, Dictionary<string, Guid>>) };

    /// <summary>
    /// The DataContractSerializer used to serialize the stored values collection.
    /// </summary>
    private readonly static DataContractSerializer ItemSerializer = new DataContractSerializer(typeof(StoredValueCollection), KnownTypes);

    /// <summary>
    /// The stored value collection.
    /// </summary>
    private IStoredValueCollection _StoredValueCollection;


    /// <summary>
    /// Initializes a new instance of the <see cref="StoredValuesEngine" /> class.
    /// </summary>
    public StoredValuesEngine()
    {
      // A new engine is always stopped; Start must be called before Stop will save anything.
      State = EngineState.Stopped;

      // load the stored values collection
      if (IsolatedStorageFunctions.FileExists(StoredValuesIsolatedStorageFilePath))
      {
        // A read or deserialization failure here escapes the constructor as a
        // ElmerioEngineException, so no engine instance is produced.
        LoadStoredValueCollection();
      }
      else
      {
        // With no saved file the engine starts from an empty collection, and nothing is written
        // until the first change or Stop.
        _StoredValueCollection = new StoredValueCollection();
      }

      _StoredValueCollection.ItemChanged += SaveStoredValuesCollection; // when the collection changed, save the stored values to isolated storage
    }


    /// <summary>
    /// Gets the state of the engine
    /// </summary>
    /// <value>The state of the engine</value>
    public EngineState State { get; private set; }

    /// <summary>
    /// Performs additional custom processes when disposing.
    /// </summary>
    public void Dispose() { }


    /// <summary>
    /// Initializes the Engine
    /// </summary>
    public void Initialize() { }

    /// <summary>
    /// Starts the Engine
    /// </summary>
    public void Start()
    {
      // Start is idempotent: calling it on a started engine leaves the state unchanged.
      if (State == EngineState.Stopped)
      {
        State = EngineState.Started;
      }
    }

    /// <summary>
    /// Stops the Engine.
    /// </summary>
    public void Stop()
    {
      // Stop saves only from the started state, so a second Stop or a Stop before Start writes
      // nothing.
      if (State == EngineState.Started)
      {
        // Saving before the state change means a failed save throws and leaves the engine marked
        // started.
        SaveStoredValuesCollection(_StoredValueCollection);
        State = EngineState.Stopped;
      }
    }

    /// <summary>
    /// Loads the stored value collection.
    /// </summary>
    public void LoadStoredValueCollection()
    {
      // having all interaction with isolated storage doesn't prevent simultaneous access to multiple files in different processes
      try
      {
        // Both load and save go through the same static mutex, so within one process a read and a
        // write of the file never overlap.
        Mutex.WaitOnMutex(
          delegate
          {
            using (var fileStream = IsolatedStorageFunctions.GetIsolatedStorageStreamForReading(StoredValuesIsolatedStorageFilePath))
            {
              // Loading replaces the collection reference; the ItemChanged handler attached in the
              // constructor stays on the object it was attached to.
              _StoredValueCollection = (StoredValueCollection)ItemSerializer.ReadObject(fileStream);
            }
          });
      }
      catch (Exception e)
      {
        // Every load failure, including a failed mutex wait, is wrapped so callers see one engine
        // exception type with the original as inner exception.
        throw new ElmerioEngineException(StoredValuesEngineResources.StoredValuesLoadExceptionMessage, e);
      }
    }

    /// <summary>
    /// Saves the stored values collection.
    /// </summary>
    public void SaveStoredValuesCollection(IStoredValueCollection storedValueCollection)
    {
      // having all interaction with isolated storage doesn't prevent simultaneous access to multiple files in different processes

      try
      {
        // Runs on every collection change, so each change costs a full rewrite of the file under
        // the mutex.
        Mutex.WaitOnMutex(
          delegate
          {
            using (var fileStream = IsolatedStorageFunctions.GetIsolatedStorageStreamForWriting(StoredValuesIsolatedStorageFilePath))
            {
              ItemSerializer.WriteObject(fileStream, storedValueCollection);
            }
          });
      }
      catch (Exception e)
      {
        // Every save failure is wrapped in the same way as a load failure.
        throw new ElmerioEngineException(StoredValuesEngineResources.StoredValuesSaveExceptionMessage, e);
      }
    }

    /// <summary>
    /// Gets the stored value collection.
    /// </summary>
    /// <value>
    /// The stored value collection.
    /// </value>
    public IStoredValueCollection StoredValueCollection { get { return _StoredValueCollection; } }
  }
}
