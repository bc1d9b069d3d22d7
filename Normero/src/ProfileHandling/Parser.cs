/*
 * Reads a profile-update XML document and applies it to the profile database. The attributes of
 * the root element fill the id, count, total and next fields of the Profile passed in. Each child
 * element is then handed to Fire as a command: add or upd inserts or replaces a row, delete
 * removes rows by cpid and ssid, and deleteall clears rows. The commands run in document order, so
 * a deleteall followed by an add leaves only the added row.
 */
using System;
using System.Xml;
using System.IO;

namespace Normero.ProfileHandling
{
    public class Parser
    {
        /// <summary>
        /// XmlElement.GetAttribute returns "" for a missing attribute, so absent values reach the
        /// database as empty strings rather than null.
        /// </summary>
        static void Fire(XmlElement xe)
        {
            switch (xe.Name)
            {
                // add and upd behave the same: the unique (ssid, cpid) index turns a repeated pair
                // into a replacement.
                case "add":
                case "upd":
                    {
                        String ssid = xe.GetAttribute("ssid");
                        String priority = xe.GetAttribute("priority");
                        String wildcard = xe.GetAttribute("wildcard");
                        String psk = xe.GetAttribute("psk");
                        String wep_key0_ascii = xe.GetAttribute("wep");
                        String cpid = xe.GetAttribute("cpid");
                        InternalDB.AddOrReplaceNetwork(ssid, priority, wildcard, psk, wep_key0_ascii, cpid);
                    }
                    break;
                case "delete":
                    {
                        String cpid = xe.GetAttribute("cpid");
                        String ssid = xe.GetAttribute("ssid");
                        // A delete command without a cpid is only logged. With a cpid but no ssid,
                        // it removes every row for that cpid.
                        if (cpid.Length == 0)
                        {
                            Logger.Do(0, "Profile update: Server delete command does not have cpid.");
                        }
                        else
                        {
                            if (ssid.Length == 0)
                            {
                                InternalDB.DeleteByCpid(cpid);
                            }
                            else
                            {
                                InternalDB.DeleteByCpidAndSsid(cpid, ssid);
                            }
                        }
                    }
                    break;
                // Without a cpid, every profile row is deleted; with one, only that cpid's rows
                // are deleted.
                case "deleteall":
                    {
                        String cpid = xe.GetAttribute("cpid");
                        if (cpid.Length == 0)
                        {
                            InternalDB.DropNetworks();
                        }
                        else
                        {
                            InternalDB.DeleteByCpid(cpid);
                        }
                    }
                    break;
                default:
                    Logger.Do(0, "Profile update: Unknown server command: " + xe.Name);
                    break;
            }
        }

        public static Boolean Do(Stream xmlStream, ref Profile profile)
        {
            XmlDocument xDoc = new XmlDocument();
            // Setting XmlResolver to null stops Load from fetching external entities or DTDs.
            xDoc.XmlResolver = null;
            xDoc.Load(xmlStream);
            XmlElement xDBElement = xDoc.DocumentElement;
            // The profile is cleared first, so any field whose attribute is missing keeps its
            // cleared value.
            profile.Clear();
            foreach (XmlAttribute atr in xDBElement.Attributes)
            {
                // Attribute names are compared in lowercase, so "Count" and "count" both match;
                // count and total go through Convert.ToUInt32, which throws on non-numeric text.
                switch (atr.Name.ToLower())
                {
                    case "id":
                        profile.id = atr.Value;
                        break;
                    case "count":
                        profile.count = Convert.ToUInt32(atr.Value);
                        break;
                    case "total":
                        profile.total = Convert.ToUInt32(atr.Value);
                        break;
                    case "next":
                        profile.next = atr.Value;
                        break;
                    default:
                        break;
                }
            }
            Logger.Do(5, "XMLParse: Begin DB #" + xDBElement.ChildNodes.Count);
            foreach (XmlElement node in xDBElement.ChildNodes)
            {
                Fire(node);
            }
            Logger.Do(5, "XMLParse: End DB");
            // True is the only value returned; parse and database errors propagate as exceptions.
            return true;
        }
    }
}
