namespace Normero.Utilities
{
	/// <summary>
	/// Summary description for IExternalNotification.
	/// </summary>
	public interface IExternalNotificationProvider
	{
		void IndicateConnected();
		void IndicateDisconnected();
	} // IExternalNotificationProvider
} // Normero.Utilities
