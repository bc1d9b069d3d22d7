using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Normero.ConnectionHandling;
using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.Utilities;
using Normero.VendorCustomization;
using Normero.UserInterface.Properties;

using Microsoft.Win32;

namespace Normero.UserInterface 
{
    public partial class NormeroDesktop : global::System.Windows.Forms.Form
    {
        private global::System.ComponentModel.IContainer components;
        private MenuStrip mainMenuStrip;
        private ToolStripMenuItem fileMainMenuItem;
        private ToolStripMenuItem connectMainMenuItem;
        private ToolStripMenuItem exitMainMenuItem;
        private ToolStripMenuItem helpMainMenuItem;
        private ToolStripMenuItem aboutMainMenuItem;
        private NotifyIcon notifyIcon;
        private System.Windows.Forms.Timer iconAnimationTimer;
        private ToolStripMenuItem logOutMainMenuItem;
        private ContextMenuStrip notifyIconContextMenuStrip;
        private ToolStripMenuItem connectNotifyIconMenuItem;
        private ToolStripMenuItem logOutNotifyIconMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitNotifyIconMenuItem;
        private ToolStripMenuItem openNormeroNotifyIconMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem myNormeroMainMenuItem;
        private ToolStripMenuItem myNormeroNotifyIconMenuItem;
        private ToolStripMenuItem aboutNormeroNotifyIconMenuItem;
        private Normero.UserInterface.TransparentLabel downloadingLabel;
        private ToolStripMenuItem newVersionAvailableMainMenuItem;
        private ToolStripMenuItem newVersionAvailableNotifyIconMenuItem;
        private ToolStripMenuItem settingsNotifyIconMenuItem;
        private ToolStripMenuItem registerToolStripMenuItem;
        private TransparentLinkLabel registerLinkLabel;
        private System.Windows.Forms.Timer balloonTimeoutTimer;
        private global::System.Windows.Forms.StatusStrip statusStrip;
        private global::System.Windows.Forms.ToolStripStatusLabel connectionStatusLabel;
        private global::Normero.UserInterface.TransparentGroupBox wifiConnectionGroupBox;
        private global::Normero.UserInterface.TransparentLabel ssidLabel;
        private global::Normero.UserInterface.TransparentLabel computerNameLabel;
        private global::System.Windows.Forms.Panel signupPanel;
        private global::System.Windows.Forms.ToolStripProgressBar connectionProgressBar;
        private ToolStripMenuItem settingsMainMenuItem;
        private ToolStripMenuItem registerMainMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private global::System.Windows.Forms.ProgressBar downloadProgressBar;
        private global::System.Windows.Forms.ToolStripDropDownButton connectionStatusImageButton;
        private global::Normero.UserInterface.TransparentTableLayoutPanel wifiInfoTableLayoutPanel;
        private global::Normero.UserInterface.TransparentLabel noWirelessNetworkLabel;
        private global::Normero.UserInterface.TransparentTableLayoutPanel transparentTableLayoutPanel1;
        private System.Windows.Forms.Label tryingLabel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton loginToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton logoutToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Label onlineStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem autoLoginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useTheEasyWiFiNetworkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playSoundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoStartToolStripMenuItem;
        private ToolStripMenuItem autoLoginToolStripMenuItem1;
        private ToolStripMenuItem useTheEasyWiFiNetworkToolStripMenuItem1;
        private ToolStripMenuItem playSoundToolStripMenuItem1;
        private ToolStripMenuItem autoStartToolStripMenuItem1;
        private ToolStripMenuItem useAnyOpenNetworkToolStripMenuItem1;
        private ToolStripMenuItem useAnyOpenNetworkToolStripMenuItem;
        private ToolStripMenuItem onlineHelpToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private UserInterfaceLogic userInterfaceLogic;
        private Icon onIcon;
        private Icon offIcon;
        private Icon[] iconAnimationFrames;
        private Icon stopIcon;
        private int lastIconAnimationFrameIndex;
        private int currentIconAnimationFrameIndex;
        private bool iconAnimationEnabled;
        private Form aboutBox;
        private ServerMessageDialog serverMessageDialog;
        private bool exceptionDialogShown;
        private System.Media.SoundPlayer connectSoundPlayer;
        private static string lastVersion="";
        private CredentialsDialog credentialsDialog;
        private BalloonType balloonType;
        private CredentialsPromptInfo credentialsPromptInfo;
        private string connectionText;
        private bool registrationIncomplete;
        private VendorBranding vendorBranding;
        private VendorExtensions vendorExtensions;

        public DesktopUUIDProvider uuidProvider;

        private DateTime lastPlaySoundTime;

        private MapSettings mainSettings;

        private MapSettings iconSettings;

        private bool isInitialized = false;

        private Thread uiThread;

        private Registration registration;
        private System.Diagnostics.EventLog applicationEventLog = new System.Diagnostics.EventLog("Application");
        private enum BalloonType { None, StillRunning, Connected, LoginFailed, CredentialsPrompt };
        private struct CredentialsPromptInfo
        {
            public Normero.Networking.SSID ssid;
            public bool usernameNeeded;
            public bool passwordNeeded;
        }
        private delegate void ExceptionHandlerDelegate(Exception e);

        private void initIconAnimationFrames()
        {
            this.iconAnimationFrames = new Icon[]{
Resources.dsa_busy01,
Resources.dsa_busy02,
Resources.dsa_busy03,
Resources.dsa_busy04,
Resources.dsa_busy05,
Resources.dsa_busy06,
Resources.dsa_busy07,
Resources.dsa_busy08,
Resources.dsa_busy09,
Resources.dsa_busy10,
Resources.dsa_busy11,
offIcon};

            this.lastIconAnimationFrameIndex = this.iconAnimationFrames.Length - 1;
        }
       
        public void ShowRegistrationFailure(string message)
        {
            this.BringToForeground();
        }

        public void PromptForUserCode(string message)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormeroDesktop));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logOutMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.registerMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myNormeroMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newVersionAvailableMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoLoginToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.useTheEasyWiFiNetworkToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.useAnyOpenNetworkToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.playSoundToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.autoStartToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openNormeroNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logOutNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myNormeroNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newVersionAvailableNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoLoginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useTheEasyWiFiNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useAnyOpenNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playSoundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutNormeroNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconAnimationTimer = new System.Windows.Forms.Timer(this.components);
            this.balloonTimeoutTimer = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.connectionStatusImageButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.connectionProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.loginToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.logoutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tryingLabel = new System.Windows.Forms.Label();
            this.transparentTableLayoutPanel1 = new Normero.UserInterface.TransparentTableLayoutPanel();
            this.downloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.downloadingLabel = new Normero.UserInterface.TransparentLabel();
            this.wifiConnectionGroupBox = new Normero.UserInterface.TransparentGroupBox();
            this.wifiInfoTableLayoutPanel = new Normero.UserInterface.TransparentTableLayoutPanel();
            this.onlineStatusLabel = new System.Windows.Forms.Label();
            this.ssidLabel = new Normero.UserInterface.TransparentLabel();
            this.signupPanel = new System.Windows.Forms.Panel();
            this.registerLinkLabel = new Normero.UserInterface.TransparentLinkLabel();
            this.noWirelessNetworkLabel = new Normero.UserInterface.TransparentLabel();
            this.computerNameLabel = new Normero.UserInterface.TransparentLabel();
            this.mainMenuStrip.SuspendLayout();
            this.notifyIconContextMenuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.transparentTableLayoutPanel1.SuspendLayout();
            this.wifiConnectionGroupBox.SuspendLayout();
            this.wifiInfoTableLayoutPanel.SuspendLayout();
            this.signupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMainMenuItem,
            this.helpMainMenuItem});
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.Name = "mainMenuStrip";
            // 
            // fileMainMenuItem
            // 
            this.fileMainMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectMainMenuItem,
            this.logOutMainMenuItem,
            this.toolStripSeparator6,
            this.registerMainMenuItem,
            this.myNormeroMainMenuItem,
            this.newVersionAvailableMainMenuItem,
            this.toolStripSeparator4,
            this.settingsMainMenuItem,
            this.toolStripSeparator1,
            this.exitMainMenuItem});
            this.fileMainMenuItem.Name = "fileMainMenuItem";
            resources.ApplyResources(this.fileMainMenuItem, "fileMainMenuItem");
            // 
            // connectMainMenuItem
            // 
            this.connectMainMenuItem.Name = "connectMainMenuItem";
            resources.ApplyResources(this.connectMainMenuItem, "connectMainMenuItem");
            this.connectMainMenuItem.Click += new global::System.EventHandler(this.connectButton_Click);
            // 
            // logOutMainMenuItem
            // 
            resources.ApplyResources(this.logOutMainMenuItem, "logOutMainMenuItem");
            this.logOutMainMenuItem.Name = "logOutMainMenuItem";
            this.logOutMainMenuItem.Click += new global::System.EventHandler(this.logOutButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // registerMainMenuItem
            // 
            this.registerMainMenuItem.Name = "registerMainMenuItem";
            resources.ApplyResources(this.registerMainMenuItem, "registerMainMenuItem");
            this.registerMainMenuItem.Click += new global::System.EventHandler(this.registerMenuItem_Click);
            // 
            // myNormeroMainMenuItem
            // 
            this.myNormeroMainMenuItem.Name = "myNormeroMainMenuItem";
            resources.ApplyResources(this.myNormeroMainMenuItem, "myNormeroMainMenuItem");
            this.myNormeroMainMenuItem.Click += new global::System.EventHandler(this.myNormeroButton_Click);
            // 
            // newVersionAvailableMainMenuItem
            // 
            this.newVersionAvailableMainMenuItem.Name = "newVersionAvailableMainMenuItem";
            resources.ApplyResources(this.newVersionAvailableMainMenuItem, "newVersionAvailableMainMenuItem");
            this.newVersionAvailableMainMenuItem.Click += new global::System.EventHandler(this.newVersionItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // settingsMainMenuItem
            // 
            this.settingsMainMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoLoginToolStripMenuItem1,
            this.useTheEasyWiFiNetworkToolStripMenuItem1,
            this.useAnyOpenNetworkToolStripMenuItem1,
            this.playSoundToolStripMenuItem1,
            this.autoStartToolStripMenuItem1});
            this.settingsMainMenuItem.Name = "settingsMainMenuItem";
            resources.ApplyResources(this.settingsMainMenuItem, "settingsMainMenuItem");
            // 
            // autoLoginToolStripMenuItem1
            // 
            this.autoLoginToolStripMenuItem1.CheckOnClick = true;
            this.autoLoginToolStripMenuItem1.Name = "autoLoginToolStripMenuItem1";
            resources.ApplyResources(this.autoLoginToolStripMenuItem1, "autoLoginToolStripMenuItem1");
            this.autoLoginToolStripMenuItem1.Click += new global::System.EventHandler(this.autoLoginToolStripMenuItem1_Click);
            // 
            // useTheEasyWiFiNetworkToolStripMenuItem1
            // 
            this.useTheEasyWiFiNetworkToolStripMenuItem1.CheckOnClick = true;
            this.useTheEasyWiFiNetworkToolStripMenuItem1.Name = "useTheEasyWiFiNetworkToolStripMenuItem1";
            resources.ApplyResources(this.useTheEasyWiFiNetworkToolStripMenuItem1, "useTheEasyWiFiNetworkToolStripMenuItem1");
            this.useTheEasyWiFiNetworkToolStripMenuItem1.Click += new global::System.EventHandler(this.useTheEasyWiFiNetworkToolStripMenuItem1_Click);
            // 
            // useAnyOpenNetworkToolStripMenuItem1
            // 
            this.useAnyOpenNetworkToolStripMenuItem1.CheckOnClick = true;
            this.useAnyOpenNetworkToolStripMenuItem1.Name = "useAnyOpenNetworkToolStripMenuItem1";
            resources.ApplyResources(this.useAnyOpenNetworkToolStripMenuItem1, "useAnyOpenNetworkToolStripMenuItem1");
            this.useAnyOpenNetworkToolStripMenuItem1.Click += new global::System.EventHandler(this.useAnyOpenNetworkToolStripMenuItem1_Click);
            // 
            // playSoundToolStripMenuItem1
            // 
            this.playSoundToolStripMenuItem1.CheckOnClick = true;
            this.playSoundToolStripMenuItem1.Name = "playSoundToolStripMenuItem1";
            resources.ApplyResources(this.playSoundToolStripMenuItem1, "playSoundToolStripMenuItem1");
            this.playSoundToolStripMenuItem1.Click += new global::System.EventHandler(this.playSoundToolStripMenuItem1_Click);
            // 
            // autoStartToolStripMenuItem1
            // 
            this.autoStartToolStripMenuItem1.CheckOnClick = true;
            this.autoStartToolStripMenuItem1.Name = "autoStartToolStripMenuItem1";
            resources.ApplyResources(this.autoStartToolStripMenuItem1, "autoStartToolStripMenuItem1");
            this.autoStartToolStripMenuItem1.Click += new global::System.EventHandler(this.autoStartToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // exitMainMenuItem
            // 
            this.exitMainMenuItem.Name = "exitMainMenuItem";
            resources.ApplyResources(this.exitMainMenuItem, "exitMainMenuItem");
            this.exitMainMenuItem.Click += new global::System.EventHandler(this.exitButton_Click);
            // 
            // helpMainMenuItem
            // 
            this.helpMainMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineHelpToolStripMenuItem,
            this.aboutMainMenuItem});
            this.helpMainMenuItem.Name = "helpMainMenuItem";
            resources.ApplyResources(this.helpMainMenuItem, "helpMainMenuItem");
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            resources.ApplyResources(this.onlineHelpToolStripMenuItem, "onlineHelpToolStripMenuItem");
            this.onlineHelpToolStripMenuItem.Click += new global::System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
            // 
            // aboutMainMenuItem
            // 
            this.aboutMainMenuItem.Name = "aboutMainMenuItem";
            resources.ApplyResources(this.aboutMainMenuItem, "aboutMainMenuItem");
            this.aboutMainMenuItem.Click += new global::System.EventHandler(this.aboutNormero_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.ContextMenuStrip = this.notifyIconContextMenuStrip;
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            this.notifyIcon.BalloonTipClosed += new global::System.EventHandler(this.notifyIcon_BalloonTipClosed);
            this.notifyIcon.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            this.notifyIcon.BalloonTipClicked += new global::System.EventHandler(this.notifyIcon_BalloonTipClicked);
            // 
            // notifyIconContextMenuStrip
            // 
            this.notifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openNormeroNotifyIconMenuItem,
            this.connectNotifyIconMenuItem,
            this.logOutNotifyIconMenuItem,
            this.toolStripSeparator7,
            this.registerToolStripMenuItem,
            this.myNormeroNotifyIconMenuItem,
            this.newVersionAvailableNotifyIconMenuItem,
            this.toolStripSeparator2,
            this.settingsNotifyIconMenuItem,
            this.toolStripSeparator3,
            this.toolStripMenuItem1,
            this.aboutNormeroNotifyIconMenuItem,
            this.exitNotifyIconMenuItem});
            this.notifyIconContextMenuStrip.Name = "notifyIconContextMenuStrip";
            this.notifyIconContextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.notifyIconContextMenuStrip, "notifyIconContextMenuStrip");
            // 
            // openNormeroNotifyIconMenuItem
            // 
            resources.ApplyResources(this.openNormeroNotifyIconMenuItem, "openNormeroNotifyIconMenuItem");
            this.openNormeroNotifyIconMenuItem.Name = "openNormeroNotifyIconMenuItem";
            this.openNormeroNotifyIconMenuItem.Click += new global::System.EventHandler(this.openNormeroToolStripMenuItem_Click);
            // 
            // connectNotifyIconMenuItem
            // 
            this.connectNotifyIconMenuItem.Name = "connectNotifyIconMenuItem";
            resources.ApplyResources(this.connectNotifyIconMenuItem, "connectNotifyIconMenuItem");
            this.connectNotifyIconMenuItem.Click += new global::System.EventHandler(this.connectButton_Click);
            // 
            // logOutNotifyIconMenuItem
            // 
            resources.ApplyResources(this.logOutNotifyIconMenuItem, "logOutNotifyIconMenuItem");
            this.logOutNotifyIconMenuItem.Name = "logOutNotifyIconMenuItem";
            this.logOutNotifyIconMenuItem.Click += new global::System.EventHandler(this.logOutButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            resources.ApplyResources(this.registerToolStripMenuItem, "registerToolStripMenuItem");
            this.registerToolStripMenuItem.Click += new global::System.EventHandler(this.registerMenuItem_Click);
            // 
            // myNormeroNotifyIconMenuItem
            // 
            this.myNormeroNotifyIconMenuItem.Name = "myNormeroNotifyIconMenuItem";
            resources.ApplyResources(this.myNormeroNotifyIconMenuItem, "myNormeroNotifyIconMenuItem");
            this.myNormeroNotifyIconMenuItem.Click += new global::System.EventHandler(this.myNormeroButton_Click);
            // 
            // newVersionAvailableNotifyIconMenuItem
            // 
            this.newVersionAvailableNotifyIconMenuItem.Name = "newVersionAvailableNotifyIconMenuItem";
            resources.ApplyResources(this.newVersionAvailableNotifyIconMenuItem, "newVersionAvailableNotifyIconMenuItem");
            this.newVersionAvailableNotifyIconMenuItem.Click += new global::System.EventHandler(this.newVersionItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // settingsNotifyIconMenuItem
            // 
            this.settingsNotifyIconMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoLoginToolStripMenuItem,
            this.useTheEasyWiFiNetworkToolStripMenuItem,
            this.useAnyOpenNetworkToolStripMenuItem,
            this.playSoundToolStripMenuItem,
            this.autoStartToolStripMenuItem});
            this.settingsNotifyIconMenuItem.Name = "settingsNotifyIconMenuItem";
            resources.ApplyResources(this.settingsNotifyIconMenuItem, "settingsNotifyIconMenuItem");
            // 
            // autoLoginToolStripMenuItem
            // 
            this.autoLoginToolStripMenuItem.CheckOnClick = true;
            this.autoLoginToolStripMenuItem.Name = "autoLoginToolStripMenuItem";
            resources.ApplyResources(this.autoLoginToolStripMenuItem, "autoLoginToolStripMenuItem");
            this.autoLoginToolStripMenuItem.Click += new global::System.EventHandler(this.autoLoginToolStripMenuItem_Click);
            // 
            // useTheEasyWiFiNetworkToolStripMenuItem
            // 
            this.useTheEasyWiFiNetworkToolStripMenuItem.CheckOnClick = true;
            this.useTheEasyWiFiNetworkToolStripMenuItem.Name = "useTheEasyWiFiNetworkToolStripMenuItem";
            resources.ApplyResources(this.useTheEasyWiFiNetworkToolStripMenuItem, "useTheEasyWiFiNetworkToolStripMenuItem");
            this.useTheEasyWiFiNetworkToolStripMenuItem.Click += new global::System.EventHandler(this.useTheEasyWiFiNetworkToolStripMenuItem_Click);
            // 
            // useAnyOpenNetworkToolStripMenuItem
            // 
            this.useAnyOpenNetworkToolStripMenuItem.CheckOnClick = true;
            this.useAnyOpenNetworkToolStripMenuItem.Name = "useAnyOpenNetworkToolStripMenuItem";
            resources.ApplyResources(this.useAnyOpenNetworkToolStripMenuItem, "useAnyOpenNetworkToolStripMenuItem");
            this.useAnyOpenNetworkToolStripMenuItem.Click += new global::System.EventHandler(this.useAnyOpenNetworkToolStripMenuItem_Click);
            // 
            // playSoundToolStripMenuItem
            // 
            this.playSoundToolStripMenuItem.CheckOnClick = true;
            this.playSoundToolStripMenuItem.Name = "playSoundToolStripMenuItem";
            resources.ApplyResources(this.playSoundToolStripMenuItem, "playSoundToolStripMenuItem");
            this.playSoundToolStripMenuItem.Click += new global::System.EventHandler(this.playSoundToolStripMenuItem_Click);
            // 
            // autoStartToolStripMenuItem
            // 
            this.autoStartToolStripMenuItem.CheckOnClick = true;
            this.autoStartToolStripMenuItem.Name = "autoStartToolStripMenuItem";
            resources.ApplyResources(this.autoStartToolStripMenuItem, "autoStartToolStripMenuItem");
            this.autoStartToolStripMenuItem.Click += new global::System.EventHandler(this.autoStartToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new global::System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // aboutNormeroNotifyIconMenuItem
            // 
            this.aboutNormeroNotifyIconMenuItem.Name = "aboutNormeroNotifyIconMenuItem";
            resources.ApplyResources(this.aboutNormeroNotifyIconMenuItem, "aboutNormeroNotifyIconMenuItem");
            this.aboutNormeroNotifyIconMenuItem.Click += new global::System.EventHandler(this.aboutNormero_Click);
            // 
            // exitNotifyIconMenuItem
            // 
            this.exitNotifyIconMenuItem.Name = "exitNotifyIconMenuItem";
            resources.ApplyResources(this.exitNotifyIconMenuItem, "exitNotifyIconMenuItem");
            this.exitNotifyIconMenuItem.Click += new global::System.EventHandler(this.exitButton_Click);
            // 
            // iconAnimationTimer
            // 
            this.iconAnimationTimer.Tick += new global::System.EventHandler(this.iconAnimationTimer_Tick);
            // 
            // balloonTimeoutTimer
            // 
            this.balloonTimeoutTimer.Interval = 10000;
            this.balloonTimeoutTimer.Tick += new global::System.EventHandler(this.balloonTimeoutTimer_Tick);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionStatusLabel,
            this.connectionStatusImageButton,
            this.connectionProgressBar});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.SizingGrip = false;
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            resources.ApplyResources(this.connectionStatusLabel, "connectionStatusLabel");
            // 
            // connectionStatusImageButton
            // 
            this.connectionStatusImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.connectionStatusImageButton, "connectionStatusImageButton");
            this.connectionStatusImageButton.Name = "connectionStatusImageButton";
            this.connectionStatusImageButton.ShowDropDownArrow = false;
            // 
            // connectionProgressBar
            // 
            this.connectionProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.connectionProgressBar.Name = "connectionProgressBar";
            resources.ApplyResources(this.connectionProgressBar, "connectionProgressBar");
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripButton,
            this.toolStripSeparator5,
            this.logoutToolStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // loginToolStripButton
            // 
            resources.ApplyResources(this.loginToolStripButton, "loginToolStripButton");
            this.loginToolStripButton.Name = "loginToolStripButton";
            this.loginToolStripButton.Click += new global::System.EventHandler(this.loginToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // logoutToolStripButton
            // 
            resources.ApplyResources(this.logoutToolStripButton, "logoutToolStripButton");
            this.logoutToolStripButton.Name = "logoutToolStripButton";
            this.logoutToolStripButton.Click += new global::System.EventHandler(this.logoutToolStripButton_Click);
            // 
            // tryingLabel
            // 
            resources.ApplyResources(this.tryingLabel, "tryingLabel");
            this.tryingLabel.Name = "tryingLabel";
            // 
            // transparentTableLayoutPanel1
            // 
            resources.ApplyResources(this.transparentTableLayoutPanel1, "transparentTableLayoutPanel1");
            this.transparentTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.transparentTableLayoutPanel1.Controls.Add(this.downloadProgressBar, 0, 4);
            this.transparentTableLayoutPanel1.Controls.Add(this.downloadingLabel, 0, 3);
            this.transparentTableLayoutPanel1.Controls.Add(this.wifiConnectionGroupBox, 0, 2);
            this.transparentTableLayoutPanel1.Controls.Add(this.signupPanel, 0, 1);
            this.transparentTableLayoutPanel1.Name = "transparentTableLayoutPanel1";
            // 
            // downloadProgressBar
            // 
            resources.ApplyResources(this.downloadProgressBar, "downloadProgressBar");
            this.downloadProgressBar.Name = "downloadProgressBar";
            // 
            // downloadingLabel
            // 
            resources.ApplyResources(this.downloadingLabel, "downloadingLabel");
            this.downloadingLabel.Name = "downloadingLabel";
            // 
            // wifiConnectionGroupBox
            // 
            resources.ApplyResources(this.wifiConnectionGroupBox, "wifiConnectionGroupBox");
            this.wifiConnectionGroupBox.Controls.Add(this.wifiInfoTableLayoutPanel);
            this.wifiConnectionGroupBox.Name = "wifiConnectionGroupBox";
            this.wifiConnectionGroupBox.TabStop = false;
            // 
            // wifiInfoTableLayoutPanel
            // 
            resources.ApplyResources(this.wifiInfoTableLayoutPanel, "wifiInfoTableLayoutPanel");
            this.wifiInfoTableLayoutPanel.Controls.Add(this.onlineStatusLabel, 0, 1);
            this.wifiInfoTableLayoutPanel.Controls.Add(this.ssidLabel, 0, 0);
            this.wifiInfoTableLayoutPanel.Name = "wifiInfoTableLayoutPanel";
            // 
            // onlineStatusLabel
            // 
            resources.ApplyResources(this.onlineStatusLabel, "onlineStatusLabel");
            this.onlineStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.onlineStatusLabel.Name = "onlineStatusLabel";
            // 
            // ssidLabel
            // 
            resources.ApplyResources(this.ssidLabel, "ssidLabel");
            this.wifiInfoTableLayoutPanel.SetColumnSpan(this.ssidLabel, 2);
            this.ssidLabel.Name = "ssidLabel";
            // 
            // signupPanel
            // 
            resources.ApplyResources(this.signupPanel, "signupPanel");
            this.signupPanel.Controls.Add(this.registerLinkLabel);
            this.signupPanel.Name = "signupPanel";
            // 
            // registerLinkLabel
            // 
            resources.ApplyResources(this.registerLinkLabel, "registerLinkLabel");
            this.registerLinkLabel.Name = "registerLinkLabel";
            this.registerLinkLabel.TabStop = true;
            this.registerLinkLabel.UseCompatibleTextRendering = true;
            this.registerLinkLabel.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.registerLinkLabel_LinkClicked);
            // 
            // noWirelessNetworkLabel
            // 
            resources.ApplyResources(this.noWirelessNetworkLabel, "noWirelessNetworkLabel");
            this.noWirelessNetworkLabel.Name = "noWirelessNetworkLabel";
            // 
            // computerNameLabel
            // 
            resources.ApplyResources(this.computerNameLabel, "computerNameLabel");
            this.computerNameLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.computerNameLabel.Name = "computerNameLabel";
            // 
            // NormeroDesktop
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = global::Normero.UserInterface.Properties.Resources.MainWindowBackground;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Controls.Add(this.transparentTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.mainMenuStrip;
                        this.MaximizeBox = false;
            this.Name = "NormeroDesktop";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new global::System.EventHandler(this.NormeroDesktop_Load);
            this.SizeChanged += new global::System.EventHandler(this.NormeroDesktop_SizeChanged);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.NormeroDesktop_FormClosing);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.notifyIconContextMenuStrip.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.transparentTableLayoutPanel1.ResumeLayout(false);
            this.transparentTableLayoutPanel1.PerformLayout();
            this.wifiConnectionGroupBox.ResumeLayout(false);
            this.wifiInfoTableLayoutPanel.ResumeLayout(false);
            this.wifiInfoTableLayoutPanel.PerformLayout();
            this.signupPanel.ResumeLayout(false);
            this.signupPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();


        }

        #endregion

        #region ctor
        public void ShowSettingsDialog()
        {
        }
        public NormeroDesktop()
        {
            Thread.CurrentThread.Name = "UI thread";
            this.uiThread = Thread.CurrentThread;

            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (arg == "-ds")
                {
                    Thread.Sleep(10000);
                }
            }

            this.vendorBranding = new VendorBranding();

            applicationEventLog.Source = "Normero";

            InitializeComponent();

            this.Icon = global::Normero.UserInterface.Properties.Resources.dsa_on;
            notifyIcon.Icon = global::Normero.UserInterface.Properties.Resources.dsa_off;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.computerNameLabel.Text = Dns.GetHostName().ToLower();

            this.onIcon = global::Normero.UserInterface.Properties.Resources.dsa_on;
            this.offIcon = global::Normero.UserInterface.Properties.Resources.dsa_off;

            this.initIconAnimationFrames();

            try
            {
                VendorLicense vendorLicense = new VendorLicense();
                this.vendorExtensions = new VendorExtensions();
                this.uuidProvider = new DesktopUUIDProvider();
                ISupplicantManager supplicantManager = DesktopSupplicantManager.GetSupplicantManager(this.vendorBranding);

                if (supplicantManager == null)
                {
                    handleUnsupportedSupplicantManager();
                }

                #region restore AutoStart state

                if (Settings.ResetAutoStart)
                {
                    recreateAutoStartKey();
                }

                if (Settings.DefaultAutoStart)
                {
                    this.recreateAutoStartKey();
                    Settings.DefaultAutoStart = false;
                }

                #endregion

                this.userInterfaceLogic = new UserInterfaceLogic(
                    this,
                    new DesktopNetworkEventProvider(),
                    new DesktopWirelessNetworkProvider(supplicantManager),
                    supplicantManager,
                    new DesktopProfileStore(),
                    this.uuidProvider,
                    new DesktopKeyProvider(),
                    new DesktopRegistrationStateProvider(),
                    new DesktopLicenseProvider(vendorLicense),
                    new DesktopExternalNotificationProvider(),
                    new DesktopModelNameProvider(),
                    new DesktopIntelAppUp(), //Intel change
                    this.vendorBranding,
                    this.vendorExtensions,
                    vendorLicense,
                    false);
            }
            catch (Exception e)
            {
                // Gadzooks! Something broken in core!!!
                this.HandleExceptionNicely(e);
            }

            this.BrandClient();

            this.mainSettings = new MapSettings(vendorBranding, ref this.autoLoginToolStripMenuItem1,
                ref this.useTheEasyWiFiNetworkToolStripMenuItem1,
                ref this.useAnyOpenNetworkToolStripMenuItem1,
                ref this.playSoundToolStripMenuItem1,
                ref this.autoStartToolStripMenuItem1);

            this.iconSettings = new MapSettings(vendorBranding, ref this.autoLoginToolStripMenuItem,
                ref this.useTheEasyWiFiNetworkToolStripMenuItem,
                ref this.useAnyOpenNetworkToolStripMenuItem,
                ref this.playSoundToolStripMenuItem,
                ref this.autoStartToolStripMenuItem);

            this.isInitialized = true;
            notifyIcon.Visible = true;
            Connect.Log("NormeroDesktop: CTOR End");

        } // ctor
        #endregion

        #region private methods
        private void handleUnsupportedSupplicantManager()
        {
            // We will not continue to run, so
            // disable autostart so that we keep
            // failing until we are completely out
            // of supported supplicant managers.
            // (Assuming we can mange to fail
            // at setup)
            disableAutoStart();

            Normero.Utilities.Settings.ResetAutoStart = true;
            this.exitGracefully("Unsupported wireless connection manager", true);
        }

        private void disableAutoStart()
        {
            RegistryKey autostartKey = null;

            // Open the AutoStart key in read/write mode (third argument = true).
            autostartKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            if (autostartKey != null)
            {
                autostartKey.DeleteValue(this.vendorBranding.VendorApplicationName, false);
            }
        }

        private void recreateAutoStartKey()
        {
            RegistryKey autostartKey = null;

            // Open the AutoStart key in read/write mode, creating it where it is missing (a fresh profile under Mono).
            autostartKey = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");

            if (autostartKey != null)
            {
                autostartKey.SetValue(this.vendorBranding.VendorApplicationName, Program.AutoStartPathQuoted);
            }

            Normero.Utilities.Settings.ResetAutoStart = false;
        }

        private void exitGracefully(string message, bool force)
        {
            this.Visible = false;

            if (notifyIcon != null)
            {
                notifyIcon.Visible = false;
            }

            if (message != null)
            {
                string versionString;

                try
                {
                    versionString = this.vendorBranding.VendorApplicationName + this.userInterfaceLogic.VersionString;
                }
                catch
                {
                    versionString = this.vendorBranding.VendorApplicationName;
                }

                this.applicationEventLog.WriteEntry(
                    String.Format("{1} exiting:  {0}", message, versionString),
                    EventLogEntryType.Information);
            }

            if (force)
            {
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                Application.Exit();
            }
        }


        private void BrandClient()
        {
            this.Text = this.vendorBranding.VendorApplicationName;
            notifyIcon.Text = this.vendorBranding.VendorApplicationName;
            this.openNormeroNotifyIconMenuItem.Text = "Open " +
                this.vendorBranding.VendorApplicationName;
            this.openNormeroNotifyIconMenuItem.ToolTipText = "Opens the " +
                this.vendorBranding.VendorApplicationName + " application";
            if (this.vendorBranding.LoginText != null)
            {
                this.connectMainMenuItem.Text = this.vendorBranding.LoginText;
                this.connectNotifyIconMenuItem.Text = this.vendorBranding.LoginText;
                this.loginToolStripButton.Text = this.vendorBranding.LoginText;
            }
            if (this.vendorBranding.LogoutText != null)
            {
                this.logOutMainMenuItem.Text = this.vendorBranding.LogoutText;
                this.logOutNotifyIconMenuItem.Text = this.vendorBranding.LogoutText;
                this.logoutToolStripButton.Text = this.vendorBranding.LogoutText;
            }
            if (this.vendorBranding.AccountBrandText != null)
            {
                this.myNormeroMainMenuItem.Text = this.vendorBranding.AccountBrandText;
                this.myNormeroNotifyIconMenuItem.Text = this.vendorBranding.AccountBrandText;
            }
        }

        public void HandleExceptionNicely(Exception e)
        {
            string versionString;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExceptionHandlerDelegate(this.HandleExceptionNicely), new object[] { e });
            }
            else
            {
                if (!this.exceptionDialogShown)
                {
                    this.exceptionDialogShown = true;

                    try
                    {
                        versionString = this.userInterfaceLogic.VersionString;
                    }
                    catch
                    {
                        versionString = this.vendorBranding.VendorApplicationName;
                    }

                    try
                    {
                        this.applicationEventLog.WriteEntry(
                                String.Format("{2} error:  {0}\n{1}", e.Message, e.StackTrace, versionString),
                                EventLogEntryType.Error);

                        this.Visible = false;

                        notifyIcon.Visible = false;
                    }
                    catch
                    {
                    }
                    finally
                    {
                        MessageBox.Show(
                            String.Format("{0} has encountered an error and must shut down.  Additional information has been written to the Application Event Log.  If this problem persists, please contact {1}  technical support at {2}.", versionString, this.vendorBranding.VendorApplicationName, this.vendorBranding.VendorSupportUrl),
                            this.vendorBranding.VendorApplicationName + " initialization error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);

                        Process.GetCurrentProcess().Kill();
                    }
                }
            }
        }

        public void HandleException(string heading, String exceptionString)
        {
            this.applicationEventLog.WriteEntry(
                String.Format("{0}: {1}", this.userInterfaceLogic.VersionString, exceptionString),
                    EventLogEntryType.Error);

            MessageBox.Show(
                String.Format("{0}  Additional information has been written to the Application Event Log.", heading),
                this.vendorBranding.VendorApplicationName + " error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Fill the entire background with the proper
            // backcolor so it looks right whether in 
            // the system tray or on the screen.
            e.Graphics.FillRectangle(
                new SolidBrush(this.BackColor),
                this.ClientRectangle);

            // If the background image isn't null, draw it
            // on top of the background color; do NOT fill 
            // the background with the background image, to
            // avoid tiling.  Instead, put the image where
            // we want it to go.
            if (this.BackgroundImage != null)
            {
                e.Graphics.DrawImage(
                    this.BackgroundImage,                               // Image to draw
                    this.ClientRectangle.Width - this.BackgroundImage.Width, // X-location for image top
                    this.mainMenuStrip.Height + this.toolStrip1.Height, // Y-location for image top
                    this.BackgroundImage.Width,                         // Image width
                    this.BackgroundImage.Height);                       // Image height
            }
        }

        /// <summary>
        /// This method always returns a dialog result, even if
        /// no dialog is displayed, in which cases it returns
        /// a result of DialogResult.Cancel.
        /// </summary>
        public DialogResult ShowSoftwareUpdateDialog(string version, string descriptionURL)
        {
            if (lastVersion==version)
            {
                return DialogResult.Cancel;
            }

            SoftwareUpdateDialog sud = new SoftwareUpdateDialog(version, descriptionURL);
            lastVersion = version;
            DialogResult result = sud.ShowDialog();

            return result;
        }

        public void HandleDownloadException(Exception exception)
        {
            this.applicationEventLog.WriteEntry(
                exception.StackTrace,
                    EventLogEntryType.Error);

            MessageBox.Show(
                String.Format("An error occurred while trying to update {0}.  Please try again later.  Additional information has been written to the Application Event Log.",this.userInterfaceLogic.VersionString),
                "Error while updating",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);

        }

        public void ShowCredentialsPrompt(Normero.Networking.SSID ssid, bool usernameNeeded, bool passwordNeeded)
        {
            lock (notifyIcon)
            {
                this.credentialsPromptInfo.ssid = ssid;
                this.credentialsPromptInfo.usernameNeeded = usernameNeeded;
                this.credentialsPromptInfo.passwordNeeded = passwordNeeded;

                notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                notifyIcon.BalloonTipTitle = this.vendorBranding.VendorApplicationName;
                notifyIcon.BalloonTipText = String.Format("If you have an account for {0}, click here", ssid);
                notifyIcon.ShowBalloonTip(10000);
                this.balloonType = BalloonType.CredentialsPrompt;
                this.balloonTimeoutTimer.Enabled = true;
            }
        }

        private void ShowCredentialsPrompt()
        {
            this.credentialsDialog = new CredentialsDialog(
                this.vendorBranding,
                this.credentialsPromptInfo.ssid,
                this.credentialsPromptInfo.usernameNeeded,
                this.credentialsPromptInfo.passwordNeeded);

            DialogResult dr = this.credentialsDialog.ShowDialog();
            Normero.ConnectionHandling.Credentials credentials =
                new Credentials(
                    this.credentialsPromptInfo.ssid,
                    this.credentialsDialog.Username,
                    this.credentialsDialog.Password);
            bool rememberForLater = this.credentialsDialog.RememberForLater;

            this.credentialsDialog.Dispose();

            this.credentialsDialog = null;

            if (dr == DialogResult.OK)
            {
                this.userInterfaceLogic.SetCredentials(credentials, rememberForLater);
            }
            else
            {
                this.IndicateNotConnected();
                this.userInterfaceLogic.SelectNetwork(this.credentialsPromptInfo.ssid);
            }
        }

        public void HideCredentialsPrompt()
        {
            if (this.credentialsDialog != null)
            {
                this.credentialsDialog.Close();
            }

            lock (notifyIcon)
            {
                if (this.balloonType == BalloonType.CredentialsPrompt)
                {
                    this.balloonType = BalloonType.None;
                    this.ShowBalloon(this.vendorBranding.VendorApplicationName, String.Format("No credentials for {0}", this.credentialsPromptInfo.ssid), false);
                }
            }
        }

        public void PlayConnectSound()
        {
            DateTime thisPlaySoundTime = DateTime.Now;

            if (thisPlaySoundTime < lastPlaySoundTime.AddSeconds(5.0))
            {
                return;
            }

            this.lastPlaySoundTime = thisPlaySoundTime;

            if (this.connectSoundPlayer == null)
            {
                this.connectSoundPlayer = new SoundPlayer();
            }

            if (Settings.UseDefaultSound)
            {
                this.connectSoundPlayer.SoundLocation = string.Empty;
                this.connectSoundPlayer.Stream = Resources.NormeroConnectSound;
            }
            else
            {
                this.connectSoundPlayer.Stream = null;
                this.connectSoundPlayer.SoundLocation = Settings.CustomSoundFilePathname;
            }

            this.connectSoundPlayer.Play();
        }
        #endregion


        public void JoinUIThread()
        {
            if (this.uiThread != Thread.CurrentThread)
            {
                this.uiThread.Join();
            }
        }

        public void ShowErrorAlert(string errorString, string captionString)
        {
            MessageBox.Show(
                errorString,
                captionString,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        public int DownloadProgressBarValue
        {
            set
            {
                this.downloadProgressBar.Value = value;
            }
        }

        public bool LogoutEnabled
        {
            set
            {
                this.logOutMainMenuItem.Enabled = value;
                this.logOutNotifyIconMenuItem.Enabled = value;
                this.logoutToolStripButton.Enabled = value;
            }
        }

        public bool ConnectEnabled
        {
            set
            {
                this.connectMainMenuItem.Enabled = value;
                this.connectNotifyIconMenuItem.Enabled = value;
                this.loginToolStripButton.Enabled = value;
            }
        }

        public string ConnectionText
        {
            get
            {
                return this.connectionText;
            }

            set
            {
                this.connectionText = value;
                this.connectionStatusLabel.Text = String.Format(
                    Resources.ConnectionStatusBaseString,
                    value);
            }
        }

        public string TooltipText
        {
            get
            {
                return this.notifyIcon.Text;
            }
            set
            {
                this.notifyIcon.Text = value;
            }
        }

        public string NetworkText
        {
            set
            {
                this.noWirelessNetworkLabel.Text = "Connected";
                this.tryingLabel.Hide();
                this.ssidLabel.Text = value;
                this.ssidLabel.Show();
            }
        }

        public void HideNetworkText()
        {
            this.ssidLabel.Hide();
            this.tryingLabel.Hide();
            this.noWirelessNetworkLabel.Text = "Not Connected";
        }

        public void ShowOnline()
        {
            this.onlineStatusLabel.Text = "Online";
            this.onlineStatusLabel.ForeColor = Color.Green;
        }

        public void ShowOffline()
        {
            this.onlineStatusLabel.Text = "Offline";
            this.onlineStatusLabel.ForeColor = Color.Red;
            this.HideNetworkText();
        }

        public void IndicateTrying(int index, int count)
        {
            this.ssidLabel.Hide();

            this.noWirelessNetworkLabel.Text = "Not Connected";

            this.ShowOffline();

            if (count < index)
            {
                count = index;
            }

            this.tryingLabel.Text = String.Format(
                Resources.TryingBaseString,
                index,
                count);

            this.tryingLabel.Show();

            this.TooltipText = tryingLabel.Text;
        }

        public void IndicateBusy(string tryingText)
        {
            this.connectionProgressBar.Visible = true;

            this.StartIconAnimation();

            this.connectionStatusImageButton.Visible = false;

            this.ShowOffline();
        }

        private void StopIndicatingBusy()
        {
            this.connectionProgressBar.Visible = false;
        }

        public void IndicateConnected()
        {
            this.StopIndicatingBusy();

            this.TransitionToIcon(this.onIcon);

            this.ShowOnline();

            this.connectionStatusLabel.Text = Resources.ConnectionStatusBaseString;

            this.connectionStatusImageButton.Image = Resources.access_yes_icon;

            this.connectionStatusImageButton.Visible = true;
        }

        public void IndicateNotConnected()
        {
            this.StopIndicatingBusy();

            this.TransitionToIcon(this.offIcon);

            this.ShowOffline();

            this.connectionStatusLabel.Text = Resources.ConnectionStatusBaseString;

            this.connectionStatusImageButton.Image = Resources.access_no_icon;

            this.connectionStatusImageButton.Visible = true;
        }

        public void IndicateCredentialsNeeded()
        {
            this.StopIndicatingBusy();

            this.TransitionToIcon(Resources.ds_logo_alert_48_32_24_16);

            this.ShowOffline();

            this.connectionStatusLabel.Text = Resources.ConnectionStatusBaseString;

            this.connectionStatusImageButton.Image = Resources.access_no_icon;

            this.connectionStatusImageButton.Visible = true;
        }

        public void IndicateManualMode()
        {
            this.StopIndicatingBusy();

            this.TransitionToIcon(Resources.ds_logo_alert_48_32_24_16);

            this.connectionStatusLabel.Text = Resources.ManualModeString;

            this.connectionStatusImageButton.Visible = false;
        }

        private void TransitionToIcon(Icon icon)
        {
            lock (this.iconAnimationFrames)
            {
                if (this.iconAnimationEnabled)
                {
                    this.stopIcon = icon;
                }
                else
                {
                    this.notifyIcon.Icon = icon;
                }
            }
        }

        public void ShowBalloon(string title, string text, bool showOnlyTitle)
        {
            this.notifyIcon.ShowBalloonTip(0, title, text, ToolTipIcon.Info);
        }

        public void BringToForeground()
        {
            this.OpenMainWindow();
        }

        public void StopIconAnimation()
        {
            this.iconAnimationEnabled = false;

            this.iconAnimationTimer.Stop();
        }

        public void StartIconAnimation()
        {
            this.currentIconAnimationFrameIndex = 0;
            this.stopIcon = null;
            this.notifyIcon.Icon = this.iconAnimationFrames[0];
            this.iconAnimationEnabled = true;
            this.iconAnimationTimer.Start();
        }

        private void NormeroDesktop_Load(object sender, EventArgs e)
        {
            if (this.userInterfaceLogic != null)
            {
                this.userInterfaceLogic.HandleMainFormLoadEvent(sender, e);
            }

            this.Hide();

            this.ShowInTaskbar = false;
        }

        private void NormeroDesktop_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();

                if (Settings.DisplayStillRunningBalloon)
                {
                    lock (notifyIcon)
                    {
                        this.balloonType = BalloonType.StillRunning;
                        notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                        notifyIcon.BalloonTipTitle = this.vendorBranding.VendorApplicationName + " is still running";
                        notifyIcon.BalloonTipText = "To exit " + this.vendorBranding.VendorApplicationName +
                            ", right-click the notification icon and select \"Exit\". Click here to avoid seeing this message in the future.";
                    }

                    notifyIcon.ShowBalloonTip(5000);
                }

                e.Cancel = true;
            }
            else
            {
                if (this.userInterfaceLogic != null)
                {
                    this.userInterfaceLogic.Dispose();
                }
            }
        }

        private void NormeroDesktop_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;

                this.Hide();
            }
            else
            {
                this.ShowInTaskbar = true;
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OpenMainWindow();
        }

        private void OpenMainWindow()
        {
            if (this.registrationIncomplete &&
                this.vendorExtensions.ClientRegistrationType == RegistrationType.AUTOREGISTER)
            {
                this.userInterfaceLogic.RequestConnectionRefresh();
            }
            else
            {
                this.Show();

                this.WindowState = FormWindowState.Normal;

                this.Activate();
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.userInterfaceLogic.Dispose();
            }
            catch
            { }

            Application.Exit();
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            this.userInterfaceLogic.RequestConnectionRefresh();
        }

        private void iconAnimationTimer_Tick(object sender, EventArgs e)
        {
            this.ProgressIconAnimation();
        }

        private void ProgressIconAnimation()
        {
            lock (this.iconAnimationFrames)
            {
                if (this.iconAnimationEnabled)
                {
                    this.currentIconAnimationFrameIndex++;

                    if (this.stopIcon != null &&
                        this.currentIconAnimationFrameIndex == this.lastIconAnimationFrameIndex)
                    {
                        this.StopIconAnimation();

                        this.notifyIcon.Icon = this.stopIcon;
                    }
                    else
                    {
                        if (this.currentIconAnimationFrameIndex >= iconAnimationFrames.Length)
                        {
                            this.currentIconAnimationFrameIndex = 0;
                        }

                        this.notifyIcon.Icon = this.iconAnimationFrames[this.currentIconAnimationFrameIndex];
                    }
                }
            }
        }

        private void openNormeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenMainWindow();
        }

        private void logOutButton_Click(object sender, EventArgs e)
        {
            this.userInterfaceLogic.RequestLogout();
        }

        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            lock (notifyIcon)
            {
                switch (this.balloonType)
                {
                    case BalloonType.StillRunning:
                        Settings.DisplayStillRunningBalloon = false;
                        break;
                    case BalloonType.CredentialsPrompt:
                        this.balloonTimeoutTimer.Enabled = false;
                        this.ShowCredentialsPrompt();
                        break;
                    default:
                        break;
                }

                this.balloonType = BalloonType.None;
            }
        }

        private void notifyIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            BalloonType currentBalloonType = this.balloonType;

            switch (currentBalloonType)
            {
                case BalloonType.CredentialsPrompt:
                    if (this.credentialsDialog != null)
                    {
                        // Mono closes a clicked balloon only after the click is handled, and its timeout can come while the dialog is open.
                        break;
                    }
                    this.balloonTimeoutTimer.Enabled = false;
                    this.IndicateNotConnected();
                    this.userInterfaceLogic.SelectNetwork(this.credentialsPromptInfo.ssid);
                    break;
                default:
                    break;
            }

            this.balloonType = BalloonType.None;
        }

        private void myNormeroButton_Click(object sender, EventArgs e)
        {
            try
            {
                Program.OpenUrl(this.vendorBranding.VendorUrl);
            }
            catch
            {
                MessageBox.Show(
                    this.vendorBranding.VendorApplicationName + " encountered an error launching your default web browser.  To manage your " +
                    this.vendorBranding.VendorName + " account, please go to " + this.vendorBranding.VendorUrl,
                    "Error opening web browser",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void ShowAboutBox()
        {
            if (this.aboutBox != null)
            {
                this.aboutBox.Close();

                this.aboutBox.Dispose();
            }

            this.aboutBox = new AboutBox(this.userInterfaceLogic.VersionString, this.uuidProvider.Retrieve());

            this.aboutBox.ShowDialog();
        }

        public void OpenRegistrationUrl(string url, string message)
        {
            Settings.ShowRegistrationMessage = false;

            string webUrl = ToWebUrl(url);

            if (webUrl == null)
            {
                this.ShowServerMessage(message);
                return;
            }

            try
            {
                Program.OpenUrl(webUrl);
            }
            catch
            {
                this.ShowServerMessage(message);
            }
        }

        private static string ToWebUrl(string url)
        {
            Uri uri;

            if (url != null &&
                Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return uri.AbsoluteUri;
            }

            return null;
        }

        public void ShowServerMessage(string message)
        {
            if (this.serverMessageDialog != null)
            {
                this.serverMessageDialog.Close();

                this.serverMessageDialog.Dispose();
            }

            this.serverMessageDialog = new ServerMessageDialog(message);

            this.serverMessageDialog.ShowDialog();
        }

        public void ShowServerMessage(string message, string windowTitle)
        {
            if (this.serverMessageDialog != null)
            {
                this.serverMessageDialog.Close();

                this.serverMessageDialog.Dispose();
            }

            this.serverMessageDialog = new ServerMessageDialog(message, windowTitle);
            this.serverMessageDialog.ShowDialog();
        }

        public void ShowServerUrlMessage(string displayUrl)
        {
            try
            {
                string webUrl = ToWebUrl(displayUrl);

                if (webUrl == null)
                {
                    throw new ArgumentException("Not a web address", "displayUrl");
                }

                Program.OpenUrl(webUrl);
            }
            catch
            {
                MessageBox.Show("Thank you for using " + this.vendorBranding.VendorApplicationName +
                    ". Be sure to visit " + displayUrl + ".");
            }
        }

        public void ShowWelcomeBox()
        {
        }

        private void aboutNormero_Click(object sender, EventArgs e)
        {
            this.ShowAboutBox();
        }

        private void newVersionItem_Click(object sender, EventArgs e)
        {
            // Asked for, the offer is shown again even for the version already offered.
            lastVersion = "";
            this.userInterfaceLogic.HandleNewVersionItemClick();
        }

        public bool NewVersionItemsVisible
        {
            set
            {
                this.newVersionAvailableMainMenuItem.Visible = value;
                this.newVersionAvailableNotifyIconMenuItem.Visible = value;
            }
        }

        public bool DownloadUIVisible
        {
            set
            {
                this.downloadingLabel.Visible = value;
                this.downloadProgressBar.Visible = value;
            }
        }

        public bool RegisterLinkVisible
        {
            set
            {
                Connect.Log("NormeroDesktop: RegisterLinkVisible:"+value);

                if (value && this.registration==null && this.isInitialized)
                {
                    string uuid = this.uuidProvider.Retrieve().ToString();
                    string signature = this.userInterfaceLogic.Signature;

                    this.registration = new Registration(this.userInterfaceLogic);

                    DialogResult result = this.registration.ShowDialog();

                    if (result == DialogResult.Cancel)
                    {
                        Application.Exit();
                    }

                    this.userInterfaceLogic.RequestConnectionRefresh();

                    this.registration = null;
                }

                bool visible = false;

                this.registerMainMenuItem.Visible = visible;
                this.registerLinkLabel.Visible = visible;

                this.registerToolStripMenuItem.Visible = ((this.vendorExtensions.ClientRegistrationType == RegistrationType.AUTOREGISTER) ? false : visible);
                this.myNormeroMainMenuItem.Visible = !visible;
                this.myNormeroNotifyIconMenuItem.Visible = !visible;

                this.toolStripSeparator6.Visible = !visible;
                this.toolStripSeparator7.Visible = !visible;

                this.registrationIncomplete = visible;
            }
        }

        private void newVersionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.userInterfaceLogic.HandleNewVersionItemClick();
        }

        private void registerMenuItem_Click(object sender, EventArgs e)
        {
            this.userInterfaceLogic.HandleRegisterItemClick();
        }

        private void registerLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.vendorExtensions.ClientRegistrationType == RegistrationType.USEROPTIN)
            {
                this.userInterfaceLogic.HandleRegisterItemClick();
            }
            else
            {
                this.userInterfaceLogic.RequestConnectionRefresh();
            }
        }

        private void balloonTimeoutTimer_Tick(object sender, EventArgs e)
        {
            this.balloonTimeoutTimer.Enabled = false;
            this.HideCredentialsPrompt();
        }

        public string FirstRunMessageHTML
        {
            get
            {
                return Resources.FirstRunMessageHTML;
            }
        }

        public string FirstRunMessageWindowTitle
        {
            get
            {
                return Resources.FirstRunMessageWindowTitle;
            }
        }

        public string ManualModeString
        {
            get
            {
                return Resources.ManualModeString;
            }
        }

        public string ManualModeTooltipString
        {
            get
            {
                return Resources.ManualModeTooltipString;
            }
        }

        private void loginToolStripButton_Click(object sender, EventArgs e)
        {
            this.userInterfaceLogic.RequestConnectionRefresh();
        }

        private void logoutToolStripButton_Click(object sender, EventArgs e)
        {
            this.userInterfaceLogic.RequestLogout();
        }
        private void autoLoginToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.mainSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }

        private void autoLoginToolStripMenuItem1_Click(object sender, MouseEventArgs e)
        {

            this.mainSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();

        }

        private void useTheEasyWiFiNetworkToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.mainSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }
        private void playSoundToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.mainSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }
        private void autoStartToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.mainSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }

        private void useAnyOpenNetworkToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.mainSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }



        private void autoLoginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.iconSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }
        private void useTheEasyWiFiNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.iconSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }
        private void playSoundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.iconSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }
        private void autoStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.iconSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }

        private void useAnyOpenNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.iconSettings.Save();
            this.mainSettings.Load();
            this.iconSettings.Load();
        }


        private const string HelpURL = "http://www.connect-help.example/winhelp";
        void OnLineHelp()
        {
            try
            {
                Program.OpenUrl(HelpURL);
            }
            catch
            {
                MessageBox.Show(
                    this.vendorBranding.VendorApplicationName + " encountered an error launching your default web browser to display online help (http://www.connect-help.example/winhelp).",
                    "Error opening web browser",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }


        }

        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnLineHelp();

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OnLineHelp();

        }
    }
}
