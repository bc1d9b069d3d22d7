namespace Normero.UserInterface {
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Diagnostics;
    using Normero.ConnectionHandling;
    using Normero.ProfileHandling;
    using Normero.Utilities;
    
    public static class Program {
        static EventLog applicationEventLog = new EventLog("Application");
          
        static NormeroDesktop mainForm;
        
        private const string applicationMutexName = "{ABCD07D2-5222-4087-A0FE-8C0BD9020656}";
        
        static public string AutoStartPathQuoted {
            // Wraps the path in double quotes so a location containing spaces stays one argument.
            get { return @"""" + AutoStartPath + @""""; }
        }

        static public string AutoStartPath {
            get { return Assembly.GetExecutingAssembly().Location; }
        }
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Check for IntelAppUp
            DesktopIntelAppUp intelAppUp = new DesktopIntelAppUp();
            if (intelAppUp.Enabled)
            {
                IntelAppUpCode code = intelAppUp.GetAuthStatus(true, Settings.NumberOfIntelAppUpRetries);
                Connect.Log(string.Format("IntelAppUp: Returned status {0}:{1}", (int) code, code.ToString()));
                
                // Any status other than authorized shows the dialog and exits before the mutex is
                // taken, so an unlicensed launch never blocks a later one.
                if (code != IntelAppUpCode.AUTHORIZED)
                {
                    AppUpMessage appUpMessage = new AppUpMessage();
                    appUpMessage.ShowDialog();
                    return;
                }
            }

            bool createdNew;
            // Create Mutex
            Mutex m = new Mutex(true, applicationMutexName, out createdNew);
            String applicationName = Properties.Resources.ApplicationName; 
            if(createdNew)
            {
                #region Copy in pre-seeded database from distribution
                String sourceFilename = Path.GetDirectoryName(AutoStartPath) + Path.DirectorySeparatorChar + "profile.db";
                String targetDirectory = Path.GetDirectoryName(DB.FullPathFileName);
                try {
                  // Seeds the database only when none exists, so a user's existing profiles are
                  // never overwritten. A failed copy is reported and startup continues with an
                  // empty database.
                  if (!System.IO.File.Exists(DB.FullPathFileName)) {
                    if (!System.IO.Directory.Exists(targetDirectory))
                        System.IO.Directory.CreateDirectory(targetDirectory);
                    System.IO.File.Copy(sourceFilename,DB.FullPathFileName);
                  }
                }
                catch (Exception exp) {
                  MessageBox.Show("Unable to copy: " + sourceFilename + " -> " + DB.FullPathFileName + " " + exp.Message + "\r\nStarting with an empty database.","Error");
                }
                #endregion
                  
                // Set the event log source in case we need to log anything.
                applicationEventLog.Source = applicationName;

                // Typical app startup junk.
                Application.EnableVisualStyles();
                // Must run before any window is created, so it stays ahead of the NormeroDesktop
                // constructor.
                Application.SetCompatibleTextRenderingDefault(false);

                // Ensure that exceptions are nice to the user.
                InitializeExceptionHandling();

                // Spin up the UI and away we go.
                mainForm = new NormeroDesktop();
                Application.Run(mainForm);
                // Keeps the mutex reachable until the message loop ends; without it the GC could
                // collect the mutex early and a second copy would start.
                GC.KeepAlive(m);
            }
            else
            {
                MessageBox.Show(applicationName + " is already running.  Please use the " + applicationName 
                    + " icon in the system notification area (sometimes known as the \"system tray\") to open"
                    + " the running " + applicationName + " instance.", applicationName + " already running", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        
        /// <summary>
        /// Must be called after mainForm is assigned is not required, but HandleException
        /// dereferences mainForm, so handlers firing before it is set would fail.
        /// </summary>
        static void InitializeExceptionHandling()
        {
            // Wire Application.ThreadException to our exception handling method.
            Application.ThreadException += 
                new ThreadExceptionEventHandler(ThreadExceptionHandler);
                
            // Forces all exceptions through the Application.ThreadException event.
            Application.SetUnhandledExceptionMode(
                UnhandledExceptionMode.CatchException);

            // Additionally, catch unhandled exceptions raised on other threads
            // so that they also reach HandleException.
            AppDomain.CurrentDomain.UnhandledException += 
                new UnhandledExceptionEventHandler(NonUIExceptionHandler);
        }
        
        /// <summary>
        /// Opens a URL in the default browser. Mono's shell execute never runs the opener it finds
        /// for a URL, so under Mono the opener (xdg-open) is started by name.
        /// </summary>
        static public void OpenUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception) when (Type.GetType("Mono.Runtime") != null)
            {
                Process.Start("xdg-open", "\"" + url + "\"");
            }
        }
        
        static void NonUIExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception, in which case null is passed on.
            HandleException(e.ExceptionObject as Exception);
        }
        
        static void ThreadExceptionHandler(object sender,
            ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }
        
        /// <summary>
        /// The finally block runs JoinUIThread even if HandleExceptionNicely throws.
        /// </summary>
        static void HandleException(Exception e)
        {
            try
            {
                mainForm.HandleExceptionNicely(e);
            }
            finally
            {
                mainForm.JoinUIThread();
            }
        }
    }
}
