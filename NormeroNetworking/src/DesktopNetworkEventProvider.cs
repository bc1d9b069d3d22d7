using System;
using System.Net.NetworkInformation;

namespace Normero.Networking
{
	/// <summary>
	/// Provides network events using the desktop APIs.
	/// </summary>
	public class DesktopNetworkEventProvider : INetworkEventProvider
	{
		private event NetworkEventDelegate networkEvent;

		/// <summary>
		/// Event is raised when the underlying network conditions change.
		/// </summary>
		public event NetworkEventDelegate NetworkEvent
		{
			add
			{
				lock (eventSyncRoot)
				{
					networkEvent += value;
				}
			}
			remove
			{
				lock (eventSyncRoot)
				{
					networkEvent -= value;
				}
			}
		}

        private object eventSyncRoot = new object();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DesktopNetworkEventProvider()
		{
			// NetworkChange is static, so these subscriptions keep this instance alive and
			// reachable for as long as the process runs.
			NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(HandleNetworkAddressChangedEvent);
			NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(HandleNetworkAvailabilityChangedEvent);
		}

		private void HandleNetworkAddressChangedEvent(object sender, EventArgs e)
		{
			SignalNetworkEvent();
		}

		/// <summary>
		/// Availability changes are received but never forwarded; only address changes reach
		/// subscribers.
		/// </summary>
		private void HandleNetworkAvailabilityChangedEvent(object sender, NetworkAvailabilityEventArgs e)
		{
			// Do nothing
		}

		private void SignalNetworkEvent()
		{
			lock (eventSyncRoot)
			{
				if (null != networkEvent)
				{
					// Handlers run while eventSyncRoot is held, so add and remove on NetworkEvent
					// from other threads wait until every handler returns.
					networkEvent(this, new NetworkEventArgs());
				}		
			}
		}
	}
}
