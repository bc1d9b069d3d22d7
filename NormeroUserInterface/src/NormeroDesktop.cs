using System.Windows.Forms;
using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.Utilities;
using Normero.ConnectionHandling;
using Microsoft.Win32;
using Normero.VendorCustomization;
using System.Drawing.Imaging;
using System.Media;

namespace Normero.UserInterface
{
    public partial class NormeroDesktop : Form, IUserInterface
    {

    }
}
