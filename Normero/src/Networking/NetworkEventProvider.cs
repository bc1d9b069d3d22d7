/*
 * Defines a data-free network event argument, its handler delegate, and an interface that exposes
 * the event.
 */
using System;

namespace Normero.Networking
{
	public class NetworkEventArgs : EventArgs
	{
		public NetworkEventArgs()
		{
		}
	}

	public delegate void NetworkEventDelegate(object sender, NetworkEventArgs e);

	public interface INetworkEventProvider
	{
		event NetworkEventDelegate NetworkEvent;
	}

}
