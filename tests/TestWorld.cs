using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Normero.Networking;
using Normero.ProfileHandling;
using Normero.SupplicantManagement;

namespace Normero.Tests
{
    /// <summary>What the tests share: the repository, the world file of the stand-ins (stubs/world.h), the seed profile
    /// database and the wireless profiles they hand to the managers.</summary>
    static class TestWorld
    {
        /// <summary>The repository's root folder (the tests run from tests/out).</summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));

        /// <summary>The text of stubs/world.ini with the given [service] keys set (pairs of key and value).</summary>
        public static string Stock(params string[] serviceKeys)
        {
            string text = File.ReadAllText(Path.Combine(Root, "stubs", "world.ini"));
            int service = text.IndexOf("[service]");
            string tail = text.Substring(service);
            for (int i = 0; i < serviceKeys.Length; i += 2)
                tail = Regex.Replace(tail, "^" + serviceKeys[i] + "=.*$", serviceKeys[i] + "=" + serviceKeys[i + 1], RegexOptions.Multiline);
            return text.Substring(0, service) + tail;
        }

        /// <summary>Writes text as dir/world.ini, and state (when given) as dir/world.state, and points the stand-ins at them.</summary>
        public static void Use(string dir, string text, string state = null)
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "world.ini"), text);
            if (state != null) File.WriteAllText(Path.Combine(dir, "world.state"), state);
            Environment.SetEnvironmentVariable("NORMERO_WORLD", Path.Combine(dir, "world.ini"));
            Environment.SetEnvironmentVariable("NORMERO_STATE", Path.Combine(dir, "world.state"));
        }

        /// <summary>A world whose adapter (with the given keys) sees an open network and a WPA2-PSK one.</summary>
        public static string OpenAndWpa2(string adapterKeys)
        {
            return "[adapter]\nguid={4D36E972-E325-11CE-BFC1-08002BE10318}\nindex=7\n" + adapterKeys +
                "\n[network]\nssid=EasyWiFi Cafe\nbssid=00:1A:2B:00:00:01\nsignal=80\nsecurity=open\n" +
                "[network]\nssid=HomeNet\nbssid=00:1A:2B:00:00:03\nsignal=40\nsecurity=wpa2psk\nkey=homepassphrase\n";
        }

        /// <summary>As Program.Main does on first start: the seed profile database, unless one is there.</summary>
        public static void SeedProfileDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DB.FullPathFileName));
            if (!File.Exists(DB.FullPathFileName))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DB.FileName), DB.FullPathFileName);
        }

        public static SSID Ssid(string name) { return new SSID(Encoding.ASCII.GetBytes(name)); }

        public static WirelessNetworkProfile Profile(string ssid, Security.Type security, string key)
        {
            WirelessNetworkProfile profile = new WirelessNetworkProfile();
            profile.SSID = Ssid(ssid);
            profile.Security.Add(security);
            profile.Key = key == null ? null : Encoding.ASCII.GetBytes(key);
            return profile;
        }
    }
}
