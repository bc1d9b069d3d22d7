/*
 * Publishes the connection state to other processes through a named event that is manually reset,
 * so it stays signaled from connect until disconnect.
 */
using System.Threading;

namespace Normero.Utilities
{
	public class DesktopExternalNotificationProvider : IExternalNotificationProvider
	{

		public void IndicateConnected()
		{
			connectedEventWaitHandle.Set();
		}

		public void IndicateDisconnected()
		{
			connectedEventWaitHandle.Reset();
		}

		/// <summary>
		/// Opened or created by name; the unsignaled initial state applies only when this call
		/// creates it, and every process using the name shares one event.
		/// </summary>
		private EventWaitHandle connectedEventWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, connectedEventName);
		private const string connectedEventName = "NormeroConnected";
	}
}
