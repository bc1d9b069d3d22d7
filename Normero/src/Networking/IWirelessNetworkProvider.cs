/*
 * Declares finding the default wireless network and uploading a friendly connection.
 */
namespace Normero.Networking
{
    public interface IWirelessNetworkProvider
    {
        Network FindDefaultWirelessNetwork(ref bool isSame);
        bool UploadFriendlyConnection();
    }

} // namespace Normero.Networking
