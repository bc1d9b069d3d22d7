/*
 * Contract for the visible side of the client: status indicators, menu toggles, balloons, download
 * progress, and dialogs for updates, settings, credentials, server messages and registration. Most
 * properties are set-only, so callers push state in and cannot read it back; the few getters
 * supply display text.
 */
using System.Windows.Forms;

namespace Normero.UserInterface
{
	/// <summary>
	/// Summary description for IUserInterface.
	/// </summary>
	public interface IUserInterface
	{
		#region menu

		void IndicateBusy(string tryingText);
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
		void HandleDownloadException(System.Exception e);

		#endregion

		/// <summary>
		/// Returns the DialogResult from the dialog so the caller can act on the user's choice.
		/// </summary>
		DialogResult ShowSoftwareUpdateDialog(string version, string descriptionURL);

		void ShowSettingsDialog();

		/// <summary>
		/// The two flags select what to ask for: username only, password only, or both.
		/// </summary>
		void ShowCredentialsPrompt(Normero.Networking.SSID ssid, bool usernameNeeded, bool passwordNeeded);

		void ShowServerMessage(string message);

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
	} // IUserInterface
} // Normero.UserInterface
