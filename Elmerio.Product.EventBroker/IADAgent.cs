/*
 * Agent contract using System.DirectoryServices that exposes the server, credentials and
 * AuthenticationTypes flags.
 */
using System;
using System.DirectoryServices;

namespace Elmerio.Product.EventBroker
{
	public interface IADAgent : IAgent, IDisposable
	{
		string Server { get; }

		string Username { get; }

		string Password { get; }

		AuthenticationTypes Authentication { get; }
	}
}
