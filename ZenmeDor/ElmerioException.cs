using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace ZenmeDor
{
  /// <summary>
  ///   Base class for all framework exceptions.
  /// </summary>
  [SuppressMessage( "Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors", Justification = "A number of the constructors have been suppressed to discourage lazy exceptions being raised" )]
  [Serializable]
  public abstract class ElmerioException : Exception
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="ElmerioException" /> class.
    /// </summary>
    /// 
    /// <param name="message">The error message.</param>
    /// <param name="innerException">The inner exception.</param>
    protected ElmerioException( String message, Exception innerException )
      : base( message, innerException )
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="ElmerioException" /> class.
    /// </summary>
    [SuppressMessage( "Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors", Justification = "Empty message is unacceptable for exceptions" )]
    protected ElmerioException()
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="ElmerioException"/> class.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    protected ElmerioException( String message )
      : base( message )
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="ElmerioException"/> class.
    /// </summary>
    /// <param name="information">An object that holds the information needed to serialize or deserialize the current object.</param>
    /// <param name="context">An object that describes the source and destination of the serialized stream specified by <paramref name="information"/>.</param>
    /// <exception cref="ArgumentNullException"><paramref name="information"/> is <see langword="null"/>.</exception>
    protected ElmerioException( SerializationInfo information, StreamingContext context )
      : base( information, context )
    { }
  }
}
