/*
 * Binds the native logging entry point of DSConnect.dll and passes messages as UTF-16 strings.
 */
using System.Runtime.InteropServices;

namespace Normero.Utilities
{//cl

    internal class Connect
    {//cl

        [DllImport("DSConnect.dll", EntryPoint = "DSConnectLogLF", CharSet = CharSet.Unicode)]
        public static extern void Log(string message);

    }//cl
}//ns
