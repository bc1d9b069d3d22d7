/*
 * Builds the program's small modal dialogs in code. Each constructor creates its controls and
 * passes them to DialogLayout, which stacks them in one self-sizing column and appends a button
 * row. Callers show a dialog with ShowDialog and read the choice from DialogResult, which the
 * buttons set; CredentialsDialog also exposes the entered values as properties.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Normero.Networking;
using Normero.VendorCustomization;
using Normero.UserInterface.Properties;

namespace Normero.UserInterface
{
    /// <summary>
    /// Shows server text (a registration message, a server notice) in a read-only box with an OK button.
    /// </summary>
    public class ServerMessageDialog : Form
    {
        public ServerMessageDialog(string message) : this(message, Resources.ApplicationName)
        {
        }

        public ServerMessageDialog(string message, string windowTitle)
        {
            // Read-only but selectable, so a long server text can be scrolled and copied inside a
            // fixed 360 by 140 box.
            TextBox text = new TextBox { Name = "message", Text = message, Multiline = true, ReadOnly = true,
                ScrollBars = ScrollBars.Vertical, Size = new Size(360, 140) };
            DialogLayout.Build(this, windowTitle, text, DialogLayout.Buttons(this, "OK", null));
        }
    }

    /// <summary>
    /// Asks for the account of a hotspot that wants credentials. Username, Password and RememberForLater are
    /// read after ShowDialog, whatever its result.
    /// </summary>
    public class CredentialsDialog : Form
    {
        private TextBox username = new TextBox { Name = "username", Width = 240 };
        private TextBox password = new TextBox { Name = "password", Width = 240, UseSystemPasswordChar = true };
        private CheckBox remember = new CheckBox { Name = "remember", Text = "Remember for later", AutoSize = true };

        /// <summary>
        /// vendorBranding must not be null, since its name titles the window; ssid is shown through
        /// its ToString.
        /// </summary>
        public CredentialsDialog(VendorBranding vendorBranding, SSID ssid, bool usernameNeeded, bool passwordNeeded)
        {
            // With neither flag set, both boxes are shown.
            bool both = !usernameNeeded && !passwordNeeded;
            Label prompt = new Label { Text = String.Format("Enter your account for {0}.", ssid), AutoSize = true };
            Label usernameLabel = new Label { Text = "User name:", AutoSize = true, Visible = usernameNeeded || both };
            Label passwordLabel = new Label { Text = "Password:", AutoSize = true, Visible = passwordNeeded || both };
            // Copied before the labels are added to the form, while Visible still returns just the
            // value set; read after the form is shown, it would also depend on the parent's
            // visibility.
            this.username.Visible = usernameLabel.Visible;
            this.password.Visible = passwordLabel.Visible;
            DialogLayout.Build(this, vendorBranding.VendorApplicationName, prompt, usernameLabel, this.username,
                passwordLabel, this.password, this.remember, DialogLayout.Buttons(this, "OK", "Cancel"));
        }

        /// <summary>
        /// Returns the text even when the box is hidden or the dialog was cancelled; a hidden box
        /// stays empty.
        /// </summary>
        public string Username { get { return this.username.Text; } }

        public string Password { get { return this.password.Text; } }

        public bool RememberForLater { get { return this.remember.Checked; } }
    }

    /// <summary>
    /// Shows the application name, its version and the device UUID.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox(string versionString, Guid uuid)
        {
            // The Guid prints in its default hyphenated 36-character form after "Device ID: ".
            DialogLayout.Build(this, "About " + Resources.ApplicationName,
                new PictureBox { Image = Resources.aboutImage, SizeMode = PictureBoxSizeMode.AutoSize },
                new Label { Text = Resources.ApplicationName, AutoSize = true },
                new Label { Name = "version", Text = versionString, AutoSize = true },
                new Label { Name = "uuid", Text = "Device ID: " + uuid, AutoSize = true },
                DialogLayout.Buttons(this, "OK", null));
        }
    }

    /// <summary>
    /// Shown when the store licence check does not authorize this copy; the program then ends.
    /// </summary>
    public class AppUpMessage : Form
    {
        public AppUpMessage()
        {
            DialogLayout.Build(this, Resources.ApplicationName,
                new Label { Text = Resources.ApplicationName + " is not authorized to run on this computer.", AutoSize = true },
                DialogLayout.Buttons(this, "OK", null));
        }
    }

    /// <summary>
    /// Offers a new version: OK downloads it, Cancel skips it.
    /// </summary>
    public class SoftwareUpdateDialog : Form
    {
        public SoftwareUpdateDialog(string version, string descriptionURL)
        {
            LinkLabel link = new LinkLabel { Text = "What's new", AutoSize = true };
            // If OpenUrl throws, the address is shown for the user to open by hand, so the
            // exception does not escape the click handler.
            link.LinkClicked += delegate
            {
                try
                {
                    Program.OpenUrl(descriptionURL);
                }
                catch
                {
                    // this.Text is the title that Build set, because the click can only happen
                    // after construction.
                    MessageBox.Show("Please visit " + descriptionURL, this.Text);
                }
            };
            // "Update" closes with DialogResult.OK and "Later" with DialogResult.Cancel.
            DialogLayout.Build(this, Resources.ApplicationName,
                new Label { Text = String.Format("Version {0} of {1} is available.", version, Resources.ApplicationName), AutoSize = true },
                link, DialogLayout.Buttons(this, "Update", "Later"));
        }
    }

    /// <summary>
    /// Lays the dialogs above out as one column that sizes itself, with the buttons at the bottom right.
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// Rows appear top to bottom in the order given; the column is added to the form on each
        /// call, so a form should be built once.
        /// </summary>
        internal static void Build(Form form, string title, params Control[] rows)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = form.MinimizeBox = form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            // GrowAndShrink fits the form to its column and keeps the user from resizing it.
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Without wrapping, every row stays in the single column, however tall it becomes.
            FlowLayoutPanel column = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true,
                Padding = new Padding(8), WrapContents = false };
            column.Controls.AddRange(rows);
            form.Controls.Add(column);
        }

        internal static Control Buttons(Form form, string ok, string cancel)
        {
            // RightToLeft puts the first button at the right edge; Dock Fill stretches the row to
            // the column's widest control, so the buttons line up on the right.
            FlowLayoutPanel row = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true,
                Dock = DockStyle.Fill };
            // The chained assignment makes OK both the accept and the cancel button, so with no
            // cancel text both Enter and Escape close the dialog with DialogResult.OK.
            form.AcceptButton = form.CancelButton = new Button { Name = "ok", Text = ok, DialogResult = DialogResult.OK };
            row.Controls.Add((Control)form.AcceptButton);
            if (cancel != null)
            {
                // Replaces only the cancel button; OK stays the accept button.
                form.CancelButton = new Button { Name = "cancel", Text = cancel, DialogResult = DialogResult.Cancel };
                row.Controls.Add((Control)form.CancelButton);
            }
            return row;
        }
    }
}
