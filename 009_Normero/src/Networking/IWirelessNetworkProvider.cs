/*
 * Contract for finding the default wireless Network, plus an upload call that reports a bool
 * result.
 */
namespace Normero.Networking
{
	public interface IWirelessNetworkProvider
	{
		Network FindDefaultWirelessNetwork();
		bool UploadFriendlyConnection();
	} // IWirelessNetworkProvider
} // Normero.Networking
