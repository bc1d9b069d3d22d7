/*
 * Declares P/Invoke entry points into IpHlpApi.dll, plus sequential-layout classes that mirror the
 * native routing-table and adapter records. IPHelper copies native buffers into these classes with
 * Marshal.PtrToStructure. Fields are read in declaration order, so reordering, adding or resizing
 * one shifts every later field.
 */
using System;
using System.Runtime.InteropServices;
using Normero.Utilities;

namespace Normero.Networking
{
    public static class IPHelperWrapper
    {
        // maxAdapterNameLength, maxAdapterDescriptionLength, maxAdapterAddressLength
        // from IPHlpApi.h
        public const int maxAdapterNameLength = 256;
        /// <summary>
        /// AdapterInfo adds 4 to the name and description lengths to size its inline text buffers.
        /// </summary>
        public const int maxAdapterDescriptionLength = 128;
        public const int maxAdapterAddressLength = 8;

        /// <summary>
        /// Callers pass IntPtr.Zero with size 0 to learn the required size, then a buffer of that
        /// size. sort is passed as false, so rows stay in table order.
        /// </summary>
        [DllImport("IpHlpApi.dll", EntryPoint = "GetIpForwardTable")]
        public static extern Int32 GetIPForwardTable(IntPtr tablePointer, [MarshalAs(UnmanagedType.U4)] ref UInt32 size, Boolean sort);

        [DllImport("IpHlpApi.dll", EntryPoint = "GetBestInterface")]
        public static extern Int32 GetBestInterface(UInt32 destinationAddress, [MarshalAs(UnmanagedType.I4)] out Int32 bestInterfaceIndex);

        [DllImport("IpHlpApi.dll", EntryPoint = "GetAdaptersInfo")]
        public static extern Int32 GetAdaptersInfo(IntPtr firstAdapterInfoPointer, [MarshalAs(UnmanagedType.U4)] ref UInt32 size);

        /// <summary>
        /// IPHelper reads only entryCount from this header and walks the rows itself from the
        /// address just after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class IPForwardTable
        {
            public Int32 entryCount;
            public IPForwardRow firstRow;
        }

        // http://msdn.microsoft.com/library/default.asp?url=/library/en-us/iphelp/iphelp/mib_ipforwardrow_str.asp
        [StructLayout(LayoutKind.Sequential)]
        public class IPForwardRow
        {
            /// <summary>
            /// IPHelper treats destination 0 as a default route. All fourteen fields are Int32, so
            /// a row is 56 bytes, which is the stride IPHelper steps by.
            /// </summary>
            public Int32 destination;
            public Int32 mask;
            public Int32 policy;
            public Int32 nextHop;
            public Int32 interfaceIndex;
            public Int32 type;
            public Int32 protocol;
            public Int32 age;
            public Int32 nextHopAutonomousSystemNumber;
            public Int32 metric1;
            public Int32 metric2;
            public Int32 metric3;
            public Int32 metric4;
            public Int32 metric5;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class AdapterInfo
        {
            /// <summary>
            /// Native pointer to the next adapter record; zero ends the list that IPHelper walks.
            /// </summary>
            public IntPtr next;
            public Int32 comboIndex;
            /// <summary>
            /// ByValTStr reads fixed-length inline text; with the default Ansi layout the name
            /// takes 256 + 4 = 260 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = maxAdapterNameLength + 4)]
            public String name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = maxAdapterDescriptionLength + 4)]
            public String description;
            public UInt32 addressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = maxAdapterAddressLength)]
            public Byte[] addressBytes;
            public Int32 index;
            public UInt32 type;
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean dhcpEnabled;
            public IntPtr currentIPAddress;
            /// <summary>
            /// Embedded inline rather than pointed to; IPHelper parses its addressString and
            /// ignores the other address entries.
            /// </summary>
            public AddressEntry firstIPAddress;
            public AddressEntry firstGateway;

            public AddressEntry firstDHCPServer;
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean haveWINS;
            public AddressEntry firstPrimaryWINSServer;            
            public AddressEntry firstSecondaryWINSServer;

            public Int32 leaseObtainedTime;
            public Int32 leaseExpiryTime;

            public override string ToString()
            {
                return description;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct AddressEntry
        {
            public IntPtr next;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 4)]
            public String addressString;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 4)]
            public String maskString;
            public Int32 context;
        }
    }
}
