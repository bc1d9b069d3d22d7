namespace Normero.UserInterface
{
    partial class Registration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Registration));
            this.panelA = new System.Windows.Forms.Panel();
            this.panelC = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textPasswordC = new System.Windows.Forms.TextBox();
            this.labelEmailC = new System.Windows.Forms.Label();
            this.textEmailC = new System.Windows.Forms.TextBox();
            this.labelPasswordC = new System.Windows.Forms.Label();
            this.linkForgot = new System.Windows.Forms.LinkLabel();
            this.radioLogin = new System.Windows.Forms.RadioButton();
            this.radioCreate = new System.Windows.Forms.RadioButton();
            this.panelB = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.textVerifyB = new System.Windows.Forms.TextBox();
            this.textPasswordB = new System.Windows.Forms.TextBox();
            this.labelEmailB = new System.Windows.Forms.Label();
            this.textEmailB = new System.Windows.Forms.TextBox();
            this.labelPasswordB = new System.Windows.Forms.Label();
            this.linkTOS = new System.Windows.Forms.LinkLabel();
            this.labelVerifyB = new System.Windows.Forms.Label();
            this.checkTOS = new System.Windows.Forms.CheckBox();
            this.linkPrivacy = new System.Windows.Forms.LinkLabel();
            this.labelPrivacy3 = new System.Windows.Forms.Label();
            this.labelPrivacy2 = new System.Windows.Forms.Label();
            this.labelPrivacy1 = new System.Windows.Forms.Label();
            this.panelD = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelTop = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelA.SuspendLayout();
            this.panelC.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelB.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelD.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.label4);
            this.panelA.Controls.Add(this.label2);
            this.panelA.Controls.Add(this.radioLogin);
            this.panelA.Controls.Add(this.radioCreate);
            this.panelA.Location = new System.Drawing.Point(12, 91);
            this.panelA.Name = "panelA";
            this.panelA.Size = new System.Drawing.Size(496, 236);
            this.panelA.TabIndex = 0;
            // 
            // panelC
            // 
            this.panelC.Controls.Add(this.panel1);
            this.panelC.Location = new System.Drawing.Point(6, 97);
            this.panelC.Name = "panelC";
            this.panelC.Size = new System.Drawing.Size(496, 239);
            this.panelC.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.textPasswordC);
            this.panel1.Controls.Add(this.labelEmailC);
            this.panel1.Controls.Add(this.textEmailC);
            this.panel1.Controls.Add(this.labelPasswordC);
            this.panel1.Controls.Add(this.linkForgot);
            this.panel1.Location = new System.Drawing.Point(54, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(383, 109);
            this.panel1.TabIndex = 9;
            // 
            // textPasswordC
            // 
            this.textPasswordC.Location = new System.Drawing.Point(126, 43);
            this.textPasswordC.Name = "textPasswordC";
            this.textPasswordC.Size = new System.Drawing.Size(251, 20);
            this.textPasswordC.TabIndex = 1;
            this.textPasswordC.UseSystemPasswordChar = true;
            this.textPasswordC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textPasswordC_KeyPress);
            // 
            // labelEmailC
            // 
            this.labelEmailC.AutoSize = true;
            this.labelEmailC.Location = new System.Drawing.Point(87, 13);
            this.labelEmailC.Name = "labelEmailC";
            this.labelEmailC.Size = new System.Drawing.Size(35, 13);
            this.labelEmailC.TabIndex = 3;
            this.labelEmailC.Text = "Email:";
            this.labelEmailC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textEmailC
            // 
            this.textEmailC.Location = new System.Drawing.Point(126, 10);
            this.textEmailC.Name = "textEmailC";
            this.textEmailC.Size = new System.Drawing.Size(251, 20);
            this.textEmailC.TabIndex = 0;
            this.textEmailC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEmailC_KeyPress);
            // 
            // labelPasswordC
            // 
            this.labelPasswordC.AutoSize = true;
            this.labelPasswordC.Location = new System.Drawing.Point(66, 46);
            this.labelPasswordC.Name = "labelPasswordC";
            this.labelPasswordC.Size = new System.Drawing.Size(56, 13);
            this.labelPasswordC.TabIndex = 6;
            this.labelPasswordC.Text = "Password:";
            this.labelPasswordC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkForgot
            // 
            this.linkForgot.AutoSize = true;
            this.linkForgot.Location = new System.Drawing.Point(285, 78);
            this.linkForgot.Name = "linkForgot";
            this.linkForgot.Size = new System.Drawing.Size(92, 13);
            this.linkForgot.TabIndex = 2;
            this.linkForgot.TabStop = true;
            this.linkForgot.Text = "Forgot Password?";
            this.linkForgot.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkForgot_LinkClicked);
            // 
            // radioLogin
            // 
            this.radioLogin.AutoSize = true;
            this.radioLogin.Location = new System.Drawing.Point(54, 189);
            this.radioLogin.Name = "radioLogin";
            this.radioLogin.Size = new System.Drawing.Size(199, 17);
            this.radioLogin.TabIndex = 1;
            this.radioLogin.TabStop = true;
            this.radioLogin.Text = "I &already have an Easy WiFi account";
            this.radioLogin.UseVisualStyleBackColor = true;
            this.radioLogin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioLogin_KeyPress);
            // 
            // radioCreate
            // 
            this.radioCreate.AutoSize = true;
            this.radioCreate.Checked = true;
            this.radioCreate.Location = new System.Drawing.Point(54, 166);
            this.radioCreate.Name = "radioCreate";
            this.radioCreate.Size = new System.Drawing.Size(188, 17);
            this.radioCreate.TabIndex = 0;
            this.radioCreate.TabStop = true;
            this.radioCreate.Text = "I &don\'t have an Easy WiFi account";
            this.radioCreate.UseVisualStyleBackColor = true;
            this.radioCreate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioCreate_KeyPress);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.panel2);
            this.panelB.Controls.Add(this.linkPrivacy);
            this.panelB.Controls.Add(this.labelPrivacy3);
            this.panelB.Controls.Add(this.labelPrivacy2);
            this.panelB.Controls.Add(this.labelPrivacy1);
            this.panelB.Location = new System.Drawing.Point(19, 97);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(486, 236);
            this.panelB.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.textVerifyB);
            this.panel2.Controls.Add(this.textPasswordB);
            this.panel2.Controls.Add(this.labelEmailB);
            this.panel2.Controls.Add(this.textEmailB);
            this.panel2.Controls.Add(this.labelPasswordB);
            this.panel2.Controls.Add(this.linkTOS);
            this.panel2.Controls.Add(this.labelVerifyB);
            this.panel2.Controls.Add(this.checkTOS);
            this.panel2.Location = new System.Drawing.Point(54, 29);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(383, 133);
            this.panel2.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(226, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "I agree to the";
            // 
            // textVerifyB
            // 
            this.textVerifyB.Location = new System.Drawing.Point(126, 75);
            this.textVerifyB.Name = "textVerifyB";
            this.textVerifyB.Size = new System.Drawing.Size(251, 20);
            this.textVerifyB.TabIndex = 2;
            this.textVerifyB.UseSystemPasswordChar = true;
            this.textVerifyB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textVerifyB_KeyPress);
            // 
            // textPasswordB
            // 
            this.textPasswordB.Location = new System.Drawing.Point(126, 43);
            this.textPasswordB.Name = "textPasswordB";
            this.textPasswordB.Size = new System.Drawing.Size(251, 20);
            this.textPasswordB.TabIndex = 1;
            this.textPasswordB.UseSystemPasswordChar = true;
            this.textPasswordB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textPasswordB_KeyPress);
            // 
            // labelEmailB
            // 
            this.labelEmailB.AutoSize = true;
            this.labelEmailB.Location = new System.Drawing.Point(85, 13);
            this.labelEmailB.Name = "labelEmailB";
            this.labelEmailB.Size = new System.Drawing.Size(35, 13);
            this.labelEmailB.TabIndex = 8;
            this.labelEmailB.Text = "Email:";
            this.labelEmailB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textEmailB
            // 
            this.textEmailB.Location = new System.Drawing.Point(126, 10);
            this.textEmailB.Name = "textEmailB";
            this.textEmailB.Size = new System.Drawing.Size(251, 20);
            this.textEmailB.TabIndex = 0;
            this.textEmailB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEmailB_KeyPress);
            // 
            // labelPasswordB
            // 
            this.labelPasswordB.AutoSize = true;
            this.labelPasswordB.Location = new System.Drawing.Point(64, 46);
            this.labelPasswordB.Name = "labelPasswordB";
            this.labelPasswordB.Size = new System.Drawing.Size(56, 13);
            this.labelPasswordB.TabIndex = 9;
            this.labelPasswordB.Text = "Password:";
            this.labelPasswordB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkTOS
            // 
            this.linkTOS.AutoSize = true;
            this.linkTOS.Location = new System.Drawing.Point(292, 108);
            this.linkTOS.Name = "linkTOS";
            this.linkTOS.Size = new System.Drawing.Size(87, 13);
            this.linkTOS.TabIndex = 4;
            this.linkTOS.TabStop = true;
            this.linkTOS.Text = "Terms of Service";
            this.linkTOS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTOS_LinkClicked);
            // 
            // labelVerifyB
            // 
            this.labelVerifyB.AutoSize = true;
            this.labelVerifyB.Location = new System.Drawing.Point(35, 78);
            this.labelVerifyB.Name = "labelVerifyB";
            this.labelVerifyB.Size = new System.Drawing.Size(85, 13);
            this.labelVerifyB.TabIndex = 10;
            this.labelVerifyB.Text = "Verify Password:";
            this.labelVerifyB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkTOS
            // 
            this.checkTOS.AutoSize = true;
            this.checkTOS.Location = new System.Drawing.Point(211, 107);
            this.checkTOS.Name = "checkTOS";
            this.checkTOS.Size = new System.Drawing.Size(15, 14);
            this.checkTOS.TabIndex = 3;
            this.checkTOS.TabStop = false;
            this.checkTOS.UseVisualStyleBackColor = true;
            this.checkTOS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkTOS_KeyPress);
            // 
            // linkPrivacy
            // 
            this.linkPrivacy.AutoSize = true;
            this.linkPrivacy.Location = new System.Drawing.Point(103, 198);
            this.linkPrivacy.Name = "linkPrivacy";
            this.linkPrivacy.Size = new System.Drawing.Size(73, 13);
            this.linkPrivacy.TabIndex = 5;
            this.linkPrivacy.TabStop = true;
            this.linkPrivacy.Text = "Privacy Policy";
            this.linkPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrivacy_LinkClicked);
            // 
            // labelPrivacy3
            // 
            this.labelPrivacy3.AutoSize = true;
            this.labelPrivacy3.Location = new System.Drawing.Point(175, 198);
            this.labelPrivacy3.Name = "labelPrivacy3";
            this.labelPrivacy3.Size = new System.Drawing.Size(55, 13);
            this.labelPrivacy3.TabIndex = 11;
            this.labelPrivacy3.Text = "for details.";
            // 
            // labelPrivacy2
            // 
            this.labelPrivacy2.AutoSize = true;
            this.labelPrivacy2.Location = new System.Drawing.Point(51, 198);
            this.labelPrivacy2.Name = "labelPrivacy2";
            this.labelPrivacy2.Size = new System.Drawing.Size(56, 13);
            this.labelPrivacy2.TabIndex = 10;
            this.labelPrivacy2.Text = "Check our";
            // 
            // labelPrivacy1
            // 
            this.labelPrivacy1.AutoSize = true;
            this.labelPrivacy1.Location = new System.Drawing.Point(51, 175);
            this.labelPrivacy1.Name = "labelPrivacy1";
            this.labelPrivacy1.Size = new System.Drawing.Size(227, 13);
            this.labelPrivacy1.TabIndex = 9;
            this.labelPrivacy1.Text = "Signing up is free and we respect your privacy.";
            // 
            // panelD
            // 
            this.panelD.Controls.Add(this.label3);
            this.panelD.Controls.Add(this.label6);
            this.panelD.Location = new System.Drawing.Point(32, 110);
            this.panelD.Name = "panelD";
            this.panelD.Size = new System.Drawing.Size(496, 236);
            this.panelD.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(51, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(181, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Easy WiFi is setup on your computer.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(51, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Congratulations!";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(353, 369);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(433, 369);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 7;
            this.buttonNext.Text = "&Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.Next_Click);
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(63, 333);
            this.labelError.MaximumSize = new System.Drawing.Size(383, 0);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(58, 13);
            this.labelError.TabIndex = 4;
            this.labelError.Text = "<ERROR>";
            this.labelError.Click += new System.EventHandler(this.labelError_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            if (this.imageList1.Images.Count > 0) this.imageList1.Images.SetKeyName(0, "small-banner.jpg");
            // 
            // labelTop
            // 
            this.labelTop.AutoSize = true;
            this.labelTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTop.Location = new System.Drawing.Point(49, 24);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(79, 25);
            this.labelTop.TabIndex = 0;
            this.labelTop.Text = "<TOP>";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel3.BackgroundImage = global::Normero.UserInterface.Properties.Resources.install_banner;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel3.Controls.Add(this.labelTop);
            this.panel3.Location = new System.Drawing.Point(12, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(496, 73);
            this.panel3.TabIndex = 16;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label2.Location = new System.Drawing.Point(50, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(359, 24);
            this.label2.TabIndex = 15;
            this.label2.Text = "Get free access to the Easy WiFi Network!";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label4.Location = new System.Drawing.Point(51, 78);
            this.label4.MaximumSize = new System.Drawing.Size(330, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(313, 60);
            this.label4.TabIndex = 16;
            this.label4.Text = "With several hundred thousand locations around the world, the Easy WiFi Network i" +
                "s one of the world\'s LARGEST.";
            // 
            // Registration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 401);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelA);
            this.Controls.Add(this.panelC);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelD);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Registration";
            this.Text = "Easy WiFi";
            this.Load += new System.EventHandler(this.Registration_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Registration_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Registration_FormClosing);
            this.panelA.ResumeLayout(false);
            this.panelA.PerformLayout();
            this.panelC.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelB.ResumeLayout(false);
            this.panelB.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelD.ResumeLayout(false);
            this.panelD.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        
        private System.Windows.Forms.Panel panelA;
        private System.Windows.Forms.RadioButton radioLogin;
        private System.Windows.Forms.RadioButton radioCreate;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Panel panelB;
        private System.Windows.Forms.Label labelVerifyB;
        private System.Windows.Forms.Label labelPasswordB;
        private System.Windows.Forms.Label labelEmailB;
        private System.Windows.Forms.LinkLabel linkTOS;
        private System.Windows.Forms.CheckBox checkTOS;
        private System.Windows.Forms.Label labelPrivacy2;
        private System.Windows.Forms.Label labelPrivacy1;
        private System.Windows.Forms.TextBox textVerifyB;
        private System.Windows.Forms.TextBox textPasswordB;
        private System.Windows.Forms.TextBox textEmailB;
        private System.Windows.Forms.LinkLabel linkPrivacy;
        private System.Windows.Forms.Label labelPrivacy3;
        private System.Windows.Forms.Panel panelC;
        private System.Windows.Forms.TextBox textEmailC;
        private System.Windows.Forms.LinkLabel linkForgot;
        private System.Windows.Forms.Label labelPasswordC;
        private System.Windows.Forms.Label labelEmailC;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.TextBox textPasswordC;
        private System.Windows.Forms.Panel panelD;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelTop;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
    }
}
