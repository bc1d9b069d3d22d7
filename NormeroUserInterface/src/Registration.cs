/*
 * Runs a registration wizard of four pages: a choice between signing up and signing in, one form
 * for each, and a completion page, all stacked in one spot with only the current page's panel
 * visible. Setting the State property is what changes pages. NextStateIfVerified is the one path
 * forward, reached from the Next button and from Enter in the input controls. It validates the
 * page, calls API.Webservices with the UUID and Signature from the given UserInterfaceLogic to
 * create or look up a user and add this device, and only then advances. A timer keeps Next enabled
 * only while the page's required fields are filled, and ForceClose lets the code close the form
 * without being asked to confirm a second time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace Normero.UserInterface
{
    public partial class Registration : Form
    {
        /// <summary>
        /// Each member's integer value indexes topMessage, so the order of members must match that
        /// array.
        /// </summary>
        enum StateEnum
        {
            Welcome,
            SignUp, 
            SignIn,
            Complete
        };

        /// <summary>
        /// Supplies the UUID and Signature sent on every web service call and the connection
        /// refresh that ServerSync uses; it is set once, in the constructor.
        /// </summary>
        UserInterfaceLogic userInterfaceLogic;

        /// <summary>
        /// Holds one heading per StateEnum member, read as topMessage[(int)state]; a state added
        /// without a heading here makes the State setter throw IndexOutOfRangeException.
        /// </summary>
        string[] topMessage = { "Welcome to Easy WiFi", "Sign Up for Easy WiFi", "Sign In to Easy WiFi", "Easy WiFi Setup Complete" };

        StateEnum state;
        /// <summary>
        /// While false, FormClosing asks the user before closing; it is set to true only just
        /// before the code itself calls Close.
        /// </summary>
        bool ForceClose;

        /// <summary>
        /// These messages are shown by VerifyState and NextStateIfVerified; service failures
        /// instead show text from API.Webservices.ErrorMessage.
        /// </summary>
        string errPasswordSize = "Passwords must be between 6 and 20 characters.";
        string errPasswordMatch = "Passwords must be match.";
        string errValidEmail = "Enter valid email.";
        string errGeneral = "Unable to register at the time.  Please try again later.";
        string errTOS = "Please read and accept the Terms of Service.";
        string errSignUpInsteadOfSignIn = "The account already exists and an incorrect password was used.";

        /// <summary>
        /// The number of milliseconds ServerSync blocks after asking for a connection refresh.
        /// </summary>
        int msPause = 333;

        public Registration(UserInterfaceLogic userInterfaceLogic)
        {
            this.userInterfaceLogic = userInterfaceLogic;

            InitializeComponent();

            // Setting State hides every panel but panelA and replaces the designer's "<ERROR>"
            // placeholder with an empty message.
            this.State = StateEnum.Welcome;

            // Moves all four panels onto one rectangle with panelA's size, so whichever panel is
            // visible fills the same space whatever positions the designer gave them.
            panelA.Location = new Point(12, 90);
            panelB.Location = panelA.Location;
            panelC.Location = panelA.Location;
            panelD.Location = panelA.Location;

            panelB.Size = panelA.Size;
            panelC.Size = panelA.Size;
            panelD.Size = panelA.Size;

            // Starts the polling in timer1_Tick that enables or disables Next; no Interval is set,
            // so the Timer default applies.
            timer1.Start();

            Normero.ConnectionHandling.Connect.Log("REGISTRATION: Opening");
        }

        /// <summary>
        /// The setter first hides all panels, shows Cancel again and restores the Next caption,
        /// then the switch shows one panel and sets focus and tab order. Finally the error label is
        /// cleared, so every page change wipes any message still showing.
        /// </summary>
        StateEnum State
        {
            get { return state; }
            set
            {
                state = value;

                labelTop.Text = topMessage[(int)state];

                panelA.Visible = false;
                panelB.Visible = false;
                panelC.Visible = false;
                panelD.Visible = false;

                buttonCancel.Visible = true;
                buttonNext.Text = "&Next";

                switch (state)
                {
                    case StateEnum.Welcome:
                        panelA.Visible = true;
                        break;

                    case StateEnum.SignUp:
                        panelB.Visible = true;
                        // On the sign-up page Tab visits email, password, verify, the checkbox,
                        // Cancel and Next in that order, and the two links are taken out of the
                        // tab order.
                        textEmailB.Focus();
                        textEmailB.ScrollToCaret();

                        textEmailB.TabIndex = 0;
                        textEmailB.TabStop = true;

                        textPasswordB.TabIndex = 1;
                        textPasswordB.TabStop = true;

                        textVerifyB.TabIndex = 2;
                        textVerifyB.TabStop = true;

                        checkTOS.TabIndex = 3;
                        checkTOS.TabStop = true;

                        buttonCancel.TabIndex = 4;
                        buttonCancel.TabStop = true;

                        buttonNext.TabIndex = 5;
                        buttonNext.TabStop = true;

                        this.linkTOS.TabStop = false;
                        this.linkPrivacy.TabStop = false;

                        break;

                    case StateEnum.SignIn:
                        panelC.Visible = true;
                        textEmailC.Focus();
                        textEmailC.ScrollToCaret();

                        // On the sign-in page Tab cycles through email, password, Cancel and Next,
                        // and the forgot-password link is skipped.
                        textEmailC.TabIndex = 0;
                        textEmailC.TabStop = true;

                        textPasswordC.TabIndex = 1;
                        textPasswordC.TabStop = true;

                        this.linkForgot.TabStop = false;

                        buttonCancel.TabIndex = 2;
                        buttonCancel.TabStop = true;

                        buttonNext.TabIndex = 3;
                        buttonNext.TabStop = true;

                        break;

                    case StateEnum.Complete:
                        panelD.Visible = true;
                        // With Cancel hidden, the only action left is Finish, which
                        // NextStateIfVerified turns into closing with DialogResult.OK.
                        buttonCancel.Visible = false;
                        buttonNext.Text = "Fi&nish";

                        buttonNext.TabIndex = 0;
                        buttonNext.TabStop = true;

                        buttonNext.Focus();
                        break;
                }

                SetError("");
            }
        }

        /// <summary>
        /// Accepts 6 to 20 characters inclusive. For example, "abcde" (5) fails, "abcdef" (6)
        /// passes, a 21-character string fails, and null fails.
        /// </summary>
        bool IsValidPasswordLength(string p)
        {
            return (p != null && p.Length >= 6 && p.Length <= 20);
        }

        /// <summary>
        /// Any non-empty string passes; the format is not checked, so "x" is accepted.
        /// </summary>
        bool IsValidEmail(string e)
        {
            return (e != null && e.Length > 0);
        }


        void SetError(string message)
        {
            this.labelError.Text = message;
        }

        /// <summary>
        /// Turns a nonzero web service result into text with API.Webservices.ErrorMessage and shows
        /// it.
        /// </summary>
        void SetError(int code)
        {
            this.SetError(API.Webservices.ErrorMessage(code));
        }

        /// <summary>
        /// With showErrors true, only the first failed rule is shown. On sign-up the rules are
        /// checked as length, match, email, then TOS; on sign-in as length, then email. The return
        /// value ANDs all the rules, so it is false whenever any rule fails. Welcome and Complete
        /// always pass.
        /// </summary>
        bool VerifyState(bool showErrors)
        {
            switch (this.State)
            {
                case StateEnum.Welcome:
                    return true;

                case StateEnum.SignUp:
                    bool validPasswordLength = IsValidPasswordLength(textPasswordB.Text);
                    bool validPasswordVerifyLength = IsValidPasswordLength(textVerifyB.Text);
                    bool validEmailLength = IsValidEmail(textEmailB.Text);
                    bool passwordMatch = textPasswordB.Text == textVerifyB.Text;
                    bool tos = checkTOS.Checked;

                    // Example: password "abc" with verify "xyz" breaks both the length and the
                    // match rules, but only errPasswordSize is shown.
                    if (!validPasswordLength || !validPasswordVerifyLength)
                    {
                       if(showErrors) this.SetError(this.errPasswordSize);
                    }
                    else if (!passwordMatch)
                    {
                        if(showErrors) this.SetError(this.errPasswordMatch);
                    }
                    else if(!validEmailLength)
                    {
                        if (showErrors) this.SetError(this.errValidEmail);
                    }
                    else if (!tos)
                    {
                        if (showErrors) this.SetError(this.errTOS);
                    }

                    return (validPasswordLength && validPasswordVerifyLength && validEmailLength && passwordMatch && tos);

                case StateEnum.SignIn:
                    bool validPasswordLengthC = IsValidPasswordLength(textPasswordC.Text);
                    bool validEmailLengthC = IsValidEmail(textEmailC.Text);

                    if (!validPasswordLengthC)
                    {
                        if (showErrors) this.SetError(this.errPasswordSize);
                    }
                    else if (!validEmailLengthC)
                    {
                        if (showErrors) this.SetError(this.errValidEmail);
                    }

                    return (validPasswordLengthC && validEmailLengthC);

                case StateEnum.Complete:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// This lighter check, used by the timer, needs only non-empty fields and the TOS box, with
        /// no length or match rules. Next can therefore be enabled while VerifyState still rejects
        /// the input.
        /// </summary>
        bool VerifyStateForNextButton()
        {
            switch (this.State)
            {
                case StateEnum.Welcome:
                    return true;

                case StateEnum.SignUp:
                    bool nonZeroPassword = textPasswordB.Text.Length > 0;
                    bool nonZeroVerifyPassword = textVerifyB.Text.Length > 0;
                    bool nonZeroEmail = textEmailB.Text.Length > 0;
                    bool tos = checkTOS.Checked;

                    return (nonZeroPassword && nonZeroVerifyPassword && nonZeroEmail && tos);

                case StateEnum.SignIn:
                    bool nonZeroPasswordC = textPasswordC.Text.Length > 0;
                    bool nonZeroEmailC = textEmailC.Text.Length > 0;

                    return (nonZeroPasswordC  && nonZeroEmailC);

                case StateEnum.Complete:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true when the page advanced or the form closed. It returns false after a failed
        /// check, a nonzero service result or an exception; the page then stays as it is and
        /// labelError holds the reason.
        /// </summary>
        bool NextStateIfVerified()
        {
            if (!VerifyState(true)) return false;

            
            try
            {
                switch (this.State)
                {
                    case StateEnum.SignUp:
                        string userCode = "";

                        // On success, userCode is filled by reference and then passed to DeviceAdd.
                        int err = API.Webservices.UserCreate(userInterfaceLogic.UUID, userInterfaceLogic.Signature, textEmailB.Text, textPasswordB.Text, "US", "en_US", ref userCode);
                        // When UserCreate returns 999, the same email and password are tried
                        // through SignIn without ServerSync; if that returns 0, the break leads to
                        // Complete just as a new account would.
                        if (err == 999)
                        {
                            // Account exists: try signing in with the given credentials
                            err = SignIn(textEmailB.Text, textPasswordB.Text, false);
                            if (err == 0) break;

                            // Password doesn't match existing account
                            if (err == 419 || err == 407 || err == 204)
                            {
                                // SignIn has already shown the service message for err; for codes
                                // 419, 407 and 204 it is replaced with errSignUpInsteadOfSignIn,
                                // and for others SetError(err) sets the same message again.
                                SetError(errSignUpInsteadOfSignIn);
                            }
                            else
                            {
                                SetError(err);
                            }
                            return false;
                        }

                        if (err != 0)
                        {
                            Normero.ConnectionHandling.Connect.Log("REGISTRATION: Unable to register device with CreateUser Code:" + err + " Error: " + API.Webservices.Error);

                            SetError(err);
                            return false;
                        }

                        // Reached only after UserCreate returned 0, so userCode holds the value it
                        // filled in.
                        err = API.Webservices.DeviceAdd(userInterfaceLogic.UUID, userInterfaceLogic.Signature, userCode);
                        if (err != 0)
                        {
                            Normero.ConnectionHandling.Connect.Log("REGISTRATION: Unable to register device with DeviceAdd Code:" + err + " Error: " + API.Webservices.Error);

                            this.SetError(err);
                            return false;
                        }
                        break;

                    case StateEnum.SignIn:
                        if (SignIn(textEmailC.Text, textPasswordC.Text, true) != 0) return false;
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from any service call is logged with the state and shown as
                // errGeneral, and the page does not advance.
                Normero.ConnectionHandling.Connect.Log(string.Format("REGISTRATION: Unable to do registration action: State:{0} Message:{1}", this.State, ex.Message));
                SetError(errGeneral);

                return false;
            }

            // This switch runs only after validation and any service calls have succeeded.
            switch (this.State)
            {
                case StateEnum.Welcome:
                    // radioCreate is checked by default, so Next on the first page goes to SignUp
                    // unless radioLogin was chosen.
                    this.State = radioCreate.Checked ? StateEnum.SignUp : StateEnum.SignIn;
                    break;

                case StateEnum.SignUp:
                case StateEnum.SignIn:
                    this.State = StateEnum.Complete;
                    break;

                case StateEnum.Complete:
                    // ForceClose is set before DialogResult and Close so that FormClosing does not ask
                    // for cancel confirmation on a successful finish (Mono closes on DialogResult).
                    this.ForceClose = true;
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Gets the user code with UserGet, then adds this device with DeviceAdd. It returns 0 on
        /// success or the first nonzero result, which has already been logged and shown. The
        /// sign-in page passes serverSync true; the sign-up fallback passes false and so skips the
        /// pause.
        /// </summary>
        int SignIn(string email, string password, bool serverSync)
        {
            if (serverSync)
            {
                // Add refresh call before user actions
                ServerSync();
            }

            string userCode = "";

            int err = API.Webservices.UserGet(userInterfaceLogic.UUID, userInterfaceLogic.Signature, email, password, ref userCode);
            if (err != 0)
            {
                Normero.ConnectionHandling.Connect.Log("REGISTRATION: Unable to register device with GetUserCode Code:" + err + " Error: " + API.Webservices.Error);
                SetError(err);

                return err;
            }

            err = API.Webservices.DeviceAdd(userInterfaceLogic.UUID, userInterfaceLogic.Signature, userCode);
            if (err != 0)
            {
                Normero.ConnectionHandling.Connect.Log("REGISTRATION: Unable to register device with DeviceAdd Code:" + err + " Error: " + API.Webservices.Error);

                SetError(err);

                return err;
            }

            // Here err is always 0, since each failure returned earlier.
            return err;
        }

        private void Next_Click(object sender, EventArgs e)
        {
            NextStateIfVerified();
        }

        private void linkForgot_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.OpenUrl("http://www.hotspot-service.example/email.do?action=forgot-password");
        }

        private void linkTOS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.OpenUrl("http://www.hotspot-service.example/tos");
        }

        private void linkPrivacy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.OpenUrl("http://www.hotspot-service.example/privacy");
        }

        private void Registration_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ConfirmClose both asks the user and closes the form, so nothing else is needed here.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            ConfirmClose();
        }

        // Requests a connection refresh so the client can sync
        // with the server before a user action
        void ServerSync() 
        {
            // The sleep that follows runs on the calling thread, which in this form is the UI
            // thread, so the dialog is blocked for msPause (333) ms on every sign-in attempt.
            this.userInterfaceLogic.RequestConnectionRefresh();
            // Need pause to give client some time to sync
            // with the server
            System.Threading.Thread.Sleep(this.msPause);
        }

        /// <summary>
        /// Called from the Cancel button, from Escape in CheckKey, and from FormClosing whenever
        /// ForceClose is false.
        /// </summary>
        bool ConfirmClose()
        {
            // Confirming sets ForceClose before the Cancel result and Close, so FormClosing does
            // not ask a second time. The return value is true only if the user chose OK.
            DialogResult result = MessageBox.Show("Canceling this registration process will close Easy WiFi.\r\n\r\nAre you sure you wish to do this?", "Confirmation", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                this.ForceClose = true;
                DialogResult = DialogResult.Cancel;
                Close();

                return true;
            }

            return false;
        }

        /// <summary>
        /// A close from the title bar or Alt+F4 leaves ForceClose false, so the user is asked;
        /// answering Cancel sets e.Cancel and keeps the form open. The closing line is logged only
        /// when the close goes ahead.
        /// </summary>
        private void Registration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ForceClose == false)
            {
                e.Cancel = (ConfirmClose() == false);
            }

            if (e.Cancel == false)
            {
                Normero.ConnectionHandling.Connect.Log("REGISTRATION: Closing");
            }
        }

        private void labelError_Click(object sender, EventArgs e)
        {

        }

        private void Registration_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only writes the key to the console; e.Handled is left unchanged.
            Console.WriteLine("KeyPress: Key:{0} Handled:{1}", e.KeyChar, e.Handled);
        }

        private void radioCreate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on either radio button advances exactly as Next does; other keys keep their
            // normal radio button behaviour.
            if (!CheckKey(e.KeyChar)) return;

            NextStateIfVerified();
        }

        private void radioLogin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e.KeyChar)) return;

            NextStateIfVerified();
        }

        private bool CheckKey(char c)
        {
            // Escape opens the close confirmation and returns false, so the caller does nothing
            // more; any key other than Enter returns false with no effect.
            if ((int)c == 27)
            {
                // Escape
                ConfirmClose();
                return false;
            }

            return ((int)c == 13);  // Return (Enter)
        }

        private void textEmailB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e.KeyChar)) return;

            // If advancing fails, focus moves on, so pressing Enter repeatedly walks email,
            // password and verify and then wraps to email.
            if (!NextStateIfVerified())
            {
                textPasswordB.Focus();
                textPasswordB.ScrollToCaret();
            }
        }

        private void textPasswordB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e.KeyChar)) return;

            if (!NextStateIfVerified())
            {
                textVerifyB.Focus();
                textVerifyB.ScrollToCaret();
            }
        }

        private void textVerifyB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e.KeyChar)) return;

            // Wraps focus back to the first field, closing the Enter cycle on the sign-up page.
            if (!NextStateIfVerified())
            {
                textEmailB.Focus();
                textEmailB.ScrollToCaret();
            }
        }

        private void checkTOS_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e.KeyChar)) return;

            // Enter on the checkbox only tries to advance; focus stays where it is.
            NextStateIfVerified();
        }

        private void textEmailC_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e.KeyChar)) return;

            // The sign-in page has the same Enter cycle, alternating between its two boxes.
            if (!NextStateIfVerified())
            {
                textPasswordC.Focus();
                textPasswordC.ScrollToCaret();
            }
        }

        private void textPasswordC_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e.KeyChar)) return;

            if (!NextStateIfVerified())
            {
                textEmailC.Focus();
                textEmailC.ScrollToCaret();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Recomputed on every tick, so Next turns on as soon as the required fields are filled
            // and stays enabled on Welcome and Complete.
            this.buttonNext.Enabled = VerifyStateForNextButton();
        }
    }
}
