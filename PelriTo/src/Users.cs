/*
 * Enumerates Remote Desktop Services sessions through wtsapi32 P/Invoke and returns the domain and
 * user name of each session that has a user. GetLoggedInUsers opens a server handle and walks the
 * WTS_SESSION_INFO array from WTSEnumerateSessions by moving a raw address forward one marshalled
 * struct size per record. For each session it queries the user and domain strings and frees every
 * buffer the API allocated; the handle is closed in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace PelriTo
{
    class Users
    {

        /// <summary>
        /// Passed to native code by its implicit ordinal, so the order must match the native enum:
        /// WTSUserName is 5 and WTSDomainName is 7.
        /// </summary>
        public enum WTS_INFO_CLASS
        {
        WTSInitialProgram,
        WTSApplicationName,
        WTSWorkingDirectory,
        WTSOEMId,
        WTSSessionId,
        WTSUserName,
        WTSWinStationName,
        WTSDomainName,
        WTSConnectState,
        WTSClientBuildNumber,
        WTSClientName,
        WTSClientDirectory,
        WTSClientProductId,
        WTSClientHardwareId,
        WTSClientAddress,
        WTSClientDisplay,
        WTSClientProtocolType
        }

        /// <summary>
        /// Uses the default sequential layout to mirror the ANSI session record: session id, a
        /// station name pointer read as an ANSI string, and the connect state.
        /// </summary>
        struct WTS_SESSION_INFO
        {
            public Int32 SessionID;
            [MarshalAs (UnmanagedType.LPStr)]
            public String pWinStationName;
            public WTS_CONNECTSTATE_CLASS State;
        }

        /// <summary>
        /// Values are read from native memory by ordinal, so the member order matters.
        /// </summary>
        public enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive,
            WTSConnected,
            WTSConnectQuery,
            WTSShadow,
            WTSDisconnected,
            WTSIdle,
            WTSListen,
            WTSReset,
            WTSDown,
            WTSInit
        }

        /// <summary>
        /// One entry per session; a user signed in to two sessions appears twice.
        /// </summary>
        public class Data
        {
            public String Domain;
            public String User;

            public override string ToString()
            {
                return (string.Format("Domain: {0} User:{1}", Domain, User));
            }
        }


        /// <summary>
        /// Without a CharSet, DllImport uses ANSI and binds the A-suffixed entry points, which
        /// matches the PtrToStringAnsi reads below.
        /// </summary>
        [DllImport("wtsapi32.dll")]
        private extern static IntPtr WTSOpenServer([MarshalAs(UnmanagedType.LPStr)] String pServerName);

        [DllImport("wtsapi32.dll")]
        private extern static void WTSCloseServer(IntPtr hServer);

        [DllImport("wtsapi32.dll")]
        private extern static Int32 WTSEnumerateSessions(IntPtr hServer,
            [MarshalAs(UnmanagedType.U4)] Int32 Reserved,
            [MarshalAs(UnmanagedType.U4)] Int32 Version,
            ref IntPtr ppSessionInfo,
            [MarshalAs(UnmanagedType.U4)] ref Int32 pCount);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pMemory);

        [DllImport("Wtsapi32.dll")]
        static extern bool WTSQuerySessionInformation(
        IntPtr hServer,
        int sessionId,
        WTS_INFO_CLASS wtsInfoClass,
        out IntPtr ppBuffer,
        out uint pBytesReturned
        );

        public static IntPtr OpenServer(String Name)
        {
            IntPtr server = WTSOpenServer(Name);
            return server;
        }

        public static void CloseServer(IntPtr ServerHandle)
        {
            WTSCloseServer(ServerHandle);
        }


        public static List<Data> GetLoggedInUsers(String ServerName)
        {
            List<Data> uds = new List<Data>();

            IntPtr server = OpenServer(ServerName);

            try
            {
                IntPtr sessionInfo = IntPtr.Zero;
                IntPtr userSession = IntPtr.Zero;
                 IntPtr domain = IntPtr.Zero; 

                //Ref to retrieve the WTS_SESSION_INFO structure
                int sessionCount = 0;

                // Reserved must be 0 and Version 1; a nonzero return means success, and on failure
                // the list stays empty and nothing is freed.
                int retval = WTSEnumerateSessions(server, 0, 1, ref sessionInfo, ref sessionCount);

                Int32 dataSize = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
                // The address is kept as Int64 so it can be advanced record by record. For
                // example, the struct is 24 bytes in a 64-bit process (int, padding, pointer,
                // enum, padding) and 12 bytes in a 32-bit one.
                Int64 current = (Int64)sessionInfo;

                uint bytes = 0;

                if (retval != 0)
                {
                    for (int i = 0; i < sessionCount; i++)
                    {
                        WTS_SESSION_INFO si = (WTS_SESSION_INFO)Marshal.PtrToStructure((System.IntPtr)current, typeof(WTS_SESSION_INFO));
                        current += dataSize;

                        // Each query allocates a buffer owned by the caller; both are released
                        // after the strings are copied.
                        WTSQuerySessionInformation(server, si.SessionID, WTS_INFO_CLASS.WTSUserName, out userSession, out bytes);
                        WTSQuerySessionInformation(server, si.SessionID, WTS_INFO_CLASS.WTSDomainName, out domain, out bytes);
                        Data ud = new Data()
                        {
                            Domain = Marshal.PtrToStringAnsi(domain),
                            User = Marshal.PtrToStringAnsi(userSession)
                        };

                        // Sessions without a user name, such as the services session or listeners,
                        // are left out.
                        if (!string.IsNullOrEmpty(ud.User))
                        {
                            uds.Add(ud);
                        }

                        //
                        // Make sure to free each session pointer
                        //
                        WTSFreeMemory(userSession);
                        WTSFreeMemory(domain);
                    }

                    //Free the buffer
                    WTSFreeMemory(sessionInfo);
                }
            }
            finally
            {
                // The server handle is closed even if the enumeration throws.
                CloseServer(server);
            }

              return uds;
        }
    }//class User 
}//namespace
