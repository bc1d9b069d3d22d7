/*
 * Wraps a native authentication call in DSConnect.dll and casts its integer result to
 * IntelAppUpCode. Enabled and Debug are fixed at false and 0, so GetAuthStatus skips the native
 * call and returns code 0.
 */
using System.Runtime.InteropServices;

namespace Normero.Utilities
{
	public class DesktopIntelAppUp : IIntelAppUp
	{
		#region Interface to library DSConnect.dll
		[DllImport("DSConnect.dll", EntryPoint = "iap_auth")]
		private static extern int _AuthStatus(int debug, int robust, int number_of_retries);
		#endregion

		public bool Enabled
		{
			get { return false; }
		}

		public int Debug
		{
			get { return 0; }
		}

		public IntelAppUpCode GetAuthStatus( bool Robust, int NumberOfRetries )
		{
			if ( !this.Enabled )
				return 0;

			// Robust reaches the native call as 1 or 0.
			return (IntelAppUpCode)_AuthStatus( Debug, Robust ? 1 : 0, NumberOfRetries );
		}
	}
}
