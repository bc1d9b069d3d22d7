/*
 * Holds an available software update's version, download URI and description URL.
 */
namespace Normero.ConnectionHandling
{
    public struct SoftwareUpdate
    {
        public bool available;
        public string version;
        public System.Uri uri;
        public string descriptionURL;
    }
}
