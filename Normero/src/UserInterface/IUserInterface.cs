/*
 * Declares what the program needs from its user interface: icon animation and tooltip, connection
 * status, balloons, update and settings dialogs, credential prompts, server messages, registration
 * prompts, download progress, a connect sound and first-run text. Many properties are write-only,
 * so callers can switch controls on or off but cannot read them back.
 */
using System;
using System.Windows.Forms;
using Normero.Utilities;
using Normero.Networking;
using System.Runtime;

namespace Normero.UserInterface
{
    public interface IUserInterface
    {
        void IndicateBusy(string tryingText);

        void StopIconAnimation();
        void StartIconAnimation();

        bool LogoutEnabled { set; }
        bool ConnectEnabled { set; }

        string TooltipText { get; set; }
        string NetworkText { set; }
        void HideNetworkText();

        void IndicateTrying(int index, int count);

        bool NewVersionItemsVisible { set; }
        int DownloadProgressBarValue { set; }
        bool DownloadUIVisible { set; }

        void IndicateConnected();
        void IndicateNotConnected();
        void IndicateCredentialsNeeded();

        void IndicateManualMode();

        void ShowBalloon(string title, string text, bool showOnlyTitle);
        void BringToForeground();
        void HandleException(string heading, string exceptionText);

        void HandleDownloadException(Exception e);

        /// <summary>
        /// Returns the Windows Forms DialogResult, so the caller learns which button closed the
        /// update dialog.
        /// </summary>
        DialogResult ShowSoftwareUpdateDialog(string version, string descriptionURL);

        void ShowSettingsDialog();
        /// <summary>
        /// The two flags pick which credentials to request for the given network.
        /// </summary>
        void ShowCredentialsPrompt(SSID ssid, bool usernameNeeded, bool passwordNeeded);
        void ShowServerMessage(string message);
        /// <summary>
        /// Same as the one-argument overload but also sets the window title.
        /// </summary>
        void ShowServerMessage(string message, string windowTitle);
        void ShowServerUrlMessage(string siteUrl);

        void ShowWelcomeBox();

        void OpenRegistrationUrl(string url, string message);
        void HideCredentialsPrompt();

        bool RegisterLinkVisible { set; }

        void ShowRegistrationFailure(string message);
        void PromptForUserCode(string message);

        void PlayConnectSound();

        void ShowOnline();
        void ShowOffline();

        string FirstRunMessageHTML { get; }
        string FirstRunMessageWindowTitle { get; }
        string ManualModeTooltipString { get; }
    }
}
