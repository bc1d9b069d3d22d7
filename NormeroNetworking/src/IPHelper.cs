/*
 * Reads the Windows routing table and adapter list through IP Helper P/Invoke calls and maps
 * interface indexes to adapter GUIDs. GetBestInterfaceGUIDs walks the forward table row by row and
 * keeps the adapters of the lowest-metric default routes. It resolves each row's interface index
 * through GetAdapterGUID, which scans the native adapter linked list. GetBestInterface instead
 * asks the OS which interface serves one destination address and resolves it the same way. Both
 * native tables are read with a size query first, then an unmanaged buffer of that size is filled
 * and freed.
 */
using System;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Normero.Utilities;
using Normero.SupplicantManagement;
using Normero.ConnectionHandling;

namespace Normero.Networking
{
    public class IPHelper
    {
        public static Guid GetBestInterface(IPAddress destination)
        {
            Int32 interfaceIndex;

            Byte[] addressBytes = destination.GetAddressBytes();

            // Reads the first four address bytes as one integer, keeping their in-memory order for
            // the native call.
            UInt32 destinationAddress = BitConverter.ToUInt32(addressBytes, 0);

            Int32 returnValue = IPHelperWrapper.GetBestInterface(destinationAddress, out interfaceIndex);
            // A nonzero result is the native error code, and it is put into the exception message.
            if (returnValue != 0)
            {
                throw new ApplicationException(string.Format("Error getting best interface: {0}", returnValue));
            }
            return GetAdapterGUID(interfaceIndex);
        }

        private static Guid GetAdapterGUID(Int32 interfaceIndex)
        {            
            UInt32 buflen = 0;
            Guid interfaceGUID = Guid.Empty;
            if (IPHelperWrapper.GetAdaptersInfo(IntPtr.Zero, ref buflen) == 111)
            {
                IntPtr firstRowPointer = Marshal.AllocHGlobal((int)buflen);
                if (IPHelperWrapper.GetAdaptersInfo(firstRowPointer, ref buflen) == 0)
                {
                    IntPtr entry = firstRowPointer;
                    IPHelperWrapper.AdapterInfo info = new IPHelperWrapper.AdapterInfo();
                    while (entry != IntPtr.Zero)
                    {
                        // The same managed AdapterInfo object is refilled for each node.
                        // info.next, read after the try block, points to the next native node and
                        // is zero at the end of the list.
                        Marshal.PtrToStructure(entry, info);
                        try
                        {
                            // If the address text does not parse, or the name is not GUID text,
                            // the error is logged and the walk goes on to the next adapter.
                            IPAddress ipAddress = IPAddress.Parse(info.firstIPAddress.addressString);
                            if (info.index == interfaceIndex && !ipAddress.Equals(IPAddress.None) && !ipAddress.Equals(IPAddress.Any))
                            {
                                interfaceGUID = new Guid(info.name);
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            Connect.Log(String.Format("IPHELPER: Error processing IP \"{0}\": {1}", info.firstIPAddress.addressString, e.Message));
                        }
                        entry = info.next;
                    }
                }
                // The buffer is freed whether or not the fill succeeded; it is only allocated
                // after a successful size query.
                Marshal.FreeHGlobal(firstRowPointer);   
            }
            return interfaceGUID;
        }

        /// <summary>
        /// Returns the distinct adapter GUIDs of default routes (destination 0) that share the
        /// lowest metric1. For example, with default routes of metric 20, 10 and 10 on adapters A,
        /// B and C, A is added at 20 and cleared when 10 arrives, leaving B and C. Rows for other
        /// destinations are added only while no default route has been seen.
        /// </summary>
        public static ICollection<Guid> GetBestInterfaceGUIDs()
        {
            UInt32 size = 0;
            Dictionary<Guid, Guid> interfaceGuids = new Dictionary<Guid, Guid>();
            
            // get the size of the table
            Int32 error = IPHelperWrapper.GetIPForwardTable(IntPtr.Zero, ref size, false);
            if (error != 122)
            {
                throw new ApplicationException(string.Format("Error getting IP forward table size: {0}", error));
            }
            // allocate
            IntPtr firstRowPointer = Marshal.AllocHGlobal((int)size); // the one returned by a GetIPForwardTable call - the ipforwardtable pointer   

            // get the table
            error = IPHelperWrapper.GetIPForwardTable(firstRowPointer, ref size, false);
            if (error != 0)
            {
                Marshal.FreeHGlobal(firstRowPointer);
                throw new ApplicationException(string.Format("Error getting IP forward table info: {0}", error));
            }

            // get the first entry and count
            IPHelperWrapper.IPForwardTable ipForwardTable = new IPHelperWrapper.IPForwardTable();
            Marshal.PtrToStructure(firstRowPointer, ipForwardTable);

            // Rows start directly after the leading Int32 count, so the pointer skips just that
            // field.
            IntPtr currentRow = PointerMath.OffsetPointer(firstRowPointer, Marshal.SizeOf(ipForwardTable.entryCount)); // right after the entrycount Int32

            // int.MaxValue means no default route yet; the non-default branch below depends on
            // this.
            int bestMetric = int.MaxValue;
            for (int i = 0; i < ipForwardTable.entryCount; i++)
            {
                IPHelperWrapper.IPForwardRow ipForwardRow = new IPHelperWrapper.IPForwardRow();
                Marshal.PtrToStructure(currentRow, ipForwardRow);
               
                // we want all adapters that are the preferred default route
                if (ipForwardRow.destination == 0)
                {
                    if (ipForwardRow.metric1 < bestMetric)
                    {
                        // A strictly lower metric discards adapters kept for a higher metric,
                        // including any added by non-default rows.
                        interfaceGuids.Clear();
                        bestMetric = ipForwardRow.metric1;
                    }

                    if (ipForwardRow.metric1 == bestMetric)
                    {   
                        Int32 interfaceIndex = ipForwardRow.interfaceIndex;
                        Guid interfaceGuid = GetAdapterGUID(interfaceIndex);
                        // Rows whose adapter cannot be resolved are skipped. Keying the dictionary
                        // by GUID collapses an adapter that has several equal routes into one
                        // entry.
                        if (!interfaceGuid.Equals(Guid.Empty))
                        {   
                            interfaceGuids[interfaceGuid] = interfaceGuid;
                        }                       
                    }
                }
                     
                // other routes count only while no default route has been seen
                if (ipForwardRow.destination != 0 && bestMetric == int.MaxValue)
                {
                    Int32 interfaceIndex = ipForwardRow.interfaceIndex;
                    Guid interfaceGuid = GetAdapterGUID(interfaceIndex);
                    if (!interfaceGuid.Equals(Guid.Empty))
                    {
                        interfaceGuids[interfaceGuid] = interfaceGuid;
                    }
                }
                // Steps by the marshalled row size, so IPForwardRow must match the native row
                // exactly or every later row is misread.
                currentRow = PointerMath.OffsetPointer(currentRow, Marshal.SizeOf(ipForwardRow));
            }  

            Marshal.FreeHGlobal(firstRowPointer); // free the forward table

            if (interfaceGuids.Count == 0)
            {
                // When nothing is found, Guid.Empty becomes the single entry, so a successful call
                // never returns an empty collection.
                interfaceGuids[Guid.Empty] = Guid.Empty;
            }
            // Keys and values are the same GUID, so the values are distinct.
            return interfaceGuids.Values;
        }
    }
}
