using System.Windows.Forms;
using Microsoft.Win32;
using Normero.Utilities;
using Normero.VendorCustomization;
using Normero.UserInterface.Properties;

namespace Normero.UserInterface
{
    /// <summary>
    /// Maps one menu's five setting items to the settings: auto login (Settings.Enabled), the Easy WiFi
    /// network, any open network (TryNewLocations), the connect sound, and auto start (the application's
    /// value under the user's Run key). NormeroDesktop keeps one for each menu, saves from the menu that was
    /// clicked and loads both, so the two menus stay in step.
    /// </summary>
    public class MapSettings
    {
        private VendorBranding vendorBranding;
        private ToolStripMenuItem autoLogin, useTheEasyWiFiNetwork, useAnyOpenNetwork, playSound, autoStart;

        public MapSettings(VendorBranding vendorBranding, ref ToolStripMenuItem autoLogin, ref ToolStripMenuItem useTheEasyWiFiNetwork,
            ref ToolStripMenuItem useAnyOpenNetwork, ref ToolStripMenuItem playSound, ref ToolStripMenuItem autoStart)
        {
            this.vendorBranding = vendorBranding;
            this.autoLogin = autoLogin;
            this.useTheEasyWiFiNetwork = useTheEasyWiFiNetwork;
            this.useAnyOpenNetwork = useAnyOpenNetwork;
            this.playSound = playSound;
            this.autoStart = autoStart;
            this.useAnyOpenNetwork.ToolTipText = Resources.ConnectToAnyOpenNetworkTooltipString;
            this.autoStart.ToolTipText = Resources.AutoStartTooltipString;

            // The items check on click and every click saves all five, so they must hold the real values first.
            this.Load();
        }

        public void Save()
        {
            Settings.UseTheEasyWiFiNetwork = this.useTheEasyWiFiNetwork.Checked;
            Settings.TryNewLocations = this.useAnyOpenNetwork.Checked;
            Settings.PlaySoundOnConnect = this.playSound.Checked;

            if (this.autoStart.Checked)
            {
                // CreateSubKey, as the key may not exist yet (a fresh profile under Mono).
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryConstants.Microsoft.keyRun))
                {
                    key.SetValue(this.vendorBranding.VendorApplicationName, Program.AutoStartPathQuoted);
                }
            }
            else
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryConstants.Microsoft.keyRun, true))
                {
                    if (key != null)
                    {
                        key.DeleteValue(this.vendorBranding.VendorApplicationName, false);
                    }
                }
            }

            // Last, as its change event makes the core refresh or go to manual mode.
            Settings.Enabled = this.autoLogin.Checked;
        }

        public void Load()
        {
            this.autoLogin.Checked = Settings.Enabled;
            this.autoLogin.ToolTipText = Settings.Enabled ? Resources.AutoLoginSettingTooltipString : Resources.ManualModeSettingTooltipString;
            this.useTheEasyWiFiNetwork.Checked = Settings.UseTheEasyWiFiNetwork;
            this.useAnyOpenNetwork.Checked = Settings.TryNewLocations;
            this.playSound.Checked = Settings.PlaySoundOnConnect;

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryConstants.Microsoft.keyRun))
            {
                this.autoStart.Checked = key != null && key.GetValue(this.vendorBranding.VendorApplicationName) != null;
            }
        }
    }
}
