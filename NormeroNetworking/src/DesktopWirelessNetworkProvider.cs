/*
 * Finds the network behind the machine's preferred routing adapters and reports whether that
 * adapter set has changed since the previous call. FindDefaultWirelessNetwork gets the adapter
 * GUIDs from IPHelper and compares them with the set from the last call. It then passes them to
 * the supplicant manager and stores both results in static fields, which every instance shares
 * under one lock.
 */
using System;
using System.Net.NetworkInformation;
using System.Collections;
using System.Collections.Generic;

using Normero.Networking;
using Normero.SupplicantManagement;

namespace Normero.Networking
{
    public class DesktopWirelessNetworkProvider : IWirelessNetworkProvider
    {
        private ISupplicantManager supplicantManager;
        /// <summary>
        /// This static lock guards lastInterfaceGUIDs and lastNetwork for all instances, so the
        /// lookup, the comparison and the update happen as one step.
        /// </summary>
        private static Object sync = new Object();
        private static ICollection<Guid> lastInterfaceGUIDs = null;
        private static Network lastNetwork = new Network();

        public DesktopWirelessNetworkProvider(ISupplicantManager supplicantManager)
        {
            this.supplicantManager = supplicantManager;
        }

        /// <summary>
        /// Compares the two collections as sets, ignoring order. Every GUID of a is loaded into a
        /// hashtable, and each GUID of b must find and remove one entry, with none left at the end.
        /// If either side is null the result is false, so the first call always reports isSame as
        /// false.
        /// </summary>
        private bool Compare(ICollection<Guid> a, ICollection<Guid> b)
        {
            if (a == null || b == null)
            {
                return false;
            }

            Hashtable clone = new Hashtable();
            foreach (Guid guid in a)
            {
                clone.Add(guid, null);
            }

            foreach (Guid guid in b)
            {
                if (!clone.ContainsKey(guid))
                {
                    return false;
                }

                clone.Remove(guid);
            }

            return clone.Count == 0;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "0#")]
        public Network FindDefaultWirelessNetwork(ref Boolean isSame)
        {
            Network wirelessNetwork;
            ICollection<Guid> interfaceGUIDs;
            lock (sync)
            {
                interfaceGUIDs = IPHelper.GetBestInterfaceGUIDs();
                // The comparison must run before lastInterfaceGUIDs is overwritten below.
                isSame = Compare(lastInterfaceGUIDs, interfaceGUIDs);

                // When GUIDs are present, the supplicant manager resolves the network they belong
                // to; an empty set yields a default Network.
                if (interfaceGUIDs.Count > 0)
                {
                    wirelessNetwork = supplicantManager.GetNetwork(interfaceGUIDs);
                }
                else
                {
                    wirelessNetwork = new Network();
                }

                lastNetwork = wirelessNetwork;
                lastInterfaceGUIDs = interfaceGUIDs;

                return wirelessNetwork;
            }
        }

        public bool UploadFriendlyConnection()
        {
            return true;
        }
    }
}
