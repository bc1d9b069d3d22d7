/*
 * Defines a network event that carries no data: a delegate type, an interface exposing an event of
 * it, and an empty EventArgs subclass as its payload.
 */
using System;

namespace Normero.Networking
{
	public delegate void NetworkEventDelegate(object sender, NetworkEventArgs e);

	public interface INetworkEventProvider
	{
		event NetworkEventDelegate NetworkEvent;
	}

	public class NetworkEventArgs : EventArgs
	{
		#region constructor

		public NetworkEventArgs()
		{
		} // NetworkEventArgs

		#endregion
	} // NetworkEventArgs
} // Normero.Networking
