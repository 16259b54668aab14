namespace Elmerio.Communicators
{
	using System;
	using System.Runtime.Serialization;

	using ZenmeDor;

	/// <summary>
	/// Exception thrown when illegal configuration is encountered.
	/// </summary>
	[Serializable]
	public class SharePointConfigurationException : ElmerioException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class.
		/// </summary>
		public SharePointConfigurationException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public SharePointConfigurationException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Exception which was the direct cause of this exception.</param>
		public SharePointConfigurationException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class.
		/// </summary>
		/// <param name="information">Serialized application-safe information about the exception.</param>
		/// <param name="context">The storage and stream associated with the exception.</param>
		public SharePointConfigurationException(SerializationInfo information, StreamingContext context) : base(information, context)
		{
		}
	}
}
