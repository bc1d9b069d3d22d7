/*
 * Installs and uninstalls an application from an installer class that the install host creates
 * through the RunInstaller attribute. The constructor subscribes to the lifecycle events and then
 * refuses to continue unless the current identity is the system account. Before install and before
 * uninstall, closeNormeroProcesses stops running copies of procName, and before install the
 * auto-run value is also deleted from the machine Run key. After commit and after uninstall,
 * ScheduleInstance gets the signed-in users from Users and registers short-lived Task Scheduler
 * tasks, so the program starts in each user's interactive session rather than under the
 * installer's account. After uninstall, leftover files beside the assembly are deleted, and
 * Uninstall removes the hotspot subkey tree from the current user hive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.DirectoryServices;

using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;


namespace PelriTo
{
    /// <summary>
    /// RunInstaller(true) lets installer hosts such as InstallUtil or setup custom actions find and
    /// instantiate this class.
    /// </summary>
    [RunInstaller(true)]
    public class PelriTo : Installer
    {
        /// <summary>
        /// Passed as the only argument to the browser that the uninstall task starts.
        /// </summary>
        private const string UninstallURI = "http://www.vendor.example/uninstall";
        private const string client = "Normero";
        /// <summary>
        /// Process name without extension, used both to find running processes and, with ".exe"
        /// appended, to build AppPath.
        /// </summary>
        private const string procName = "EasyWiFi";
        /// <summary>
        /// Name of the value deleted from the machine Run key before install; also used as the
        /// caption of the privilege message box.
        /// </summary>
        private const string registryAutoRunEWFName = "Easy WiFi";
        /// <summary>
        /// Relative to HKEY_CURRENT_USER; Uninstall deletes this key together with all its subkeys.
        /// </summary>
        private const string registryHotspotName = @"Software\Normero\Hotspot";
        private const string regName =
                 "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        private const string InsufficientPrivilegesMessage =
        "The installer has insufficient privilege and cannot continue.\r\n"
        + "Log in as administrator or contact your system administrator.";

        /// <summary>
        /// Created by InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// When true, most steps show diagnostic message boxes; with the false initializer every
        /// debug branch is skipped.
        /// </summary>
        private bool debug = false;

        /// <summary>
        /// The container is disposed only on explicit disposal, not from a finalizer, and the base
        /// Installer then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Executable started by the EasyWiFi task: procName plus ".exe" in the directory of this
        /// assembly, so the assembly must be installed beside that executable.
        /// </summary>
        private string AppPath
        {
            get
            {
                string installPath =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return Path.Combine(installPath, procName + ".exe");
            }
        }

        /// <summary>
        /// Resolved for the account that runs the installer, not for the users that the tasks
        /// target, and read only in a debug message.
        /// </summary>
        private string UserAppPath
        {
            get
            {
                return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                client
                );
            }
        }

        /// <summary>
        /// Opens the Run key with full control under HKCU, or under HKLM when all is true;
        /// OpenSubKey gives null when the key is missing, which makes the caller's next call throw
        /// into its catch.
        /// </summary>
        private RegistryKey GetRunKey(bool all)
        {
            RegistryKey key = Registry.CurrentUser;
            if (all)
                key = Registry.LocalMachine;

            RegistryKey keyRun = key.OpenSubKey(regName,
            RegistryKeyPermissionCheck.ReadWriteSubTree, //Get write privilege to runKey
            RegistryRights.FullControl); //Specify full control
            return keyRun;
        }

        /// <summary>
        /// Handlers are attached before the identity check; throwing here keeps the host from using
        /// this installer at all.
        /// </summary>
        public PelriTo()
        {
            InitializeComponent();

            BeforeInstall += new InstallEventHandler(CustomInstaller_BeforeInstall);
            Committed += new InstallEventHandler(CustomInstaller_Committed);

            BeforeUninstall +=
            new InstallEventHandler(CustomInstaller_BeforeUninstall);

            AfterUninstall += new InstallEventHandler(CustomInstaller_AfterUninstall);

            if (debug)
            {
                MessageBox.Show("Constructor: " +
                WindowsIdentity.GetCurrent().Name + "isSystem: "
                + WindowsIdentity.GetCurrent().IsSystem);
            }

            //ensure this is being run from the context of system-level install.
            if (!WindowsIdentity.GetCurrent().IsSystem)
            {
                // The user sees the text in a message box, and the exception that stops the
                // install carries the same text.
                MessageBox.Show(InsufficientPrivilegesMessage, registryAutoRunEWFName);
                throw new Exception(InsufficientPrivilegesMessage);
            }

        }

        /// <summary>
        /// Asks each process with procName to close its main window and kills it if that request
        /// could not be sent, then waits up to 500 ms for it to exit and prompts the user if it is
        /// still running. Any exception, such as access denied or a process that has already
        /// exited, ends the loop silently, so processes later in the array are skipped.
        /// </summary>
        private void closeNormeroProcesses()
        {
            Process[] procs = Process.GetProcessesByName(procName);

            try
            {
                foreach (Process proc in procs)
                {
                    // CloseMainWindow returns false when no close message could be sent, for
                    // example when the process has no main window.
                    if (!proc.CloseMainWindow())
                        proc.Kill();

                    // False means the process was still alive after half a second.
                    if (!proc.WaitForExit(500))
                        MessageBox.Show("Please exit any running Normero applications");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes running instances and removes the auto-run entry before install.
        /// </summary>
        private void CustomInstaller_BeforeInstall(object sender,
        InstallEventArgs e)
        {
            if (debug)
            {
                MessageBox.Show("BeforeInstall: " + WindowsIdentity.GetCurrent().Name);
            }

            // Running copies are stopped before the Run value is removed.
            closeNormeroProcesses();

            //Clean up the auto-run entry now in order to allow failure to be reported
            // to the user
            try
            {
                // DeleteValue with throwOnMissingValue false treats an absent value as success,
                // and Flush writes the change to disk at once.
                RegistryKey sKey = GetRunKey(true);
                sKey.DeleteValue(registryAutoRunEWFName, false);
                sKey.Flush();
            }
            catch (Exception ex)
            {
                // The failure is only reported, and the install continues.
                MessageBox.Show("Unable to remove auto-run key: " +
                ex.Message, "Registry Error");
            }
        }

        /// <summary>
        /// Selects both the description and the action of the scheduled task.
        /// </summary>
        private enum Instance
        {
            EasyWiFi,
            UninstallInDefaultBrowser
        }

        /// <summary>
        /// Creates one task for each user with a named session. A user who is not signed in gets no
        /// task. The name includes the user and the instance, for example "Normero_ann_EasyWiFi".
        /// CreateOrUpdate replaces an earlier task with the same name. A failure for one user is
        /// shown, and the remaining users are still processed.
        /// </summary>
        private void ScheduleInstance (Instance instance)
        {
            // Users has already dropped sessions without a user name, so an empty list creates no
            // tasks.
            List<Users.Data> uds = Users.GetLoggedInUsers("localhost");

            foreach (Users.Data ud in uds)
            {
                // The domain is not part of the name, so the same user name from two domains, or a
                // user with two sessions, maps to one task name.
                String taskName = "Normero_" + ud.User + "_"+instance.ToString();

                if (debug)
                {
                    MessageBox.Show(string.Format("Creating Task: {0} UserApplicationPath:{1} User:{2}", taskName, UserAppPath, ud.ToString()));
                }


                try
                {

                    // A TaskService connected to the local scheduler is opened and disposed for
                    // each user.
                    using (TaskService ts = new TaskService())
                    {
                        Version verOS = ts.HighestSupportedVersion;
                        // A highest supported version of 1.2 or later means the Task Scheduler 2.0
                        // interface, and only then are the V2-only settings below applied.
                        Boolean newOS = (verOS >= new Version(1, 2));

                        TaskFolder tasks = ts.RootFolder;

                        TaskDefinition td = ts.NewTask();

                        // InteractiveToken runs the action in the user's signed-in session without
                        // a stored password, so it works only while that user is logged on.
                        td.Principal.UserId = ud.Domain + "\\" + ud.User;
                        td.Principal.LogonType = TaskLogonType.InteractiveToken;

                        td.RegistrationInfo.Author = client;
                        switch (instance)
                        {
                            case Instance.EasyWiFi:
                                td.RegistrationInfo.Description = "Launches Easy WiFi.";
                                break;
                            case Instance.UninstallInDefaultBrowser:
                                td.RegistrationInfo.Description = "Launches Default Browser for Unistallation Survey.";
                                break;

                        }

                        td.Settings.DisallowStartIfOnBatteries = false;
                        // Twenty days keeps the time limit from stopping the launched program
                        // early.
                        td.Settings.ExecutionTimeLimit = TimeSpan.FromDays(20.0);
                        td.Settings.Hidden = false;
                        td.Settings.Priority = ProcessPriorityClass.Normal;
                        td.Settings.RunOnlyIfIdle = false;
                        td.Settings.RunOnlyIfNetworkAvailable = false;
                        td.Settings.StopIfGoingOnBatteries = false;

                        if (newOS)
                        {
                            td.RegistrationInfo.URI = new Uri("http://www.vendor.example").ToString();
                            td.RegistrationInfo.Version = new Version(1, 0);

                            td.Settings.AllowDemandStart = true;
                            td.Settings.AllowHardTerminate = true;
                            td.Settings.Compatibility = TaskCompatibility.V2;
                            // Once no trigger can fire again (all end five minutes after
                            // creation), the scheduler deletes the task five minutes later.
                            td.Settings.DeleteExpiredTaskAfter = TimeSpan.FromMinutes(5);
                            // A trigger that fires while an earlier run is still active is
                            // ignored, so normally only the first of the three triggers starts the
                            // program.
                            td.Settings.MultipleInstances = TaskInstancesPolicy.IgnoreNew;
                            // A start missed, for example while the scheduler was busy, runs as
                            // soon as possible afterwards.
                            td.Settings.StartWhenAvailable = true;
                            td.Settings.WakeToRun = false;
                        }//OS check for 1.2 or later

                        // Adds three one-shot triggers. If now is 10:00:20, they start at
                        // 10:01:00, 10:00:50 and 10:00:25, and each ends at 10:05:20. Each trigger
                        // reads DateTime.Now again, so these times can differ slightly.
                        for (int v = 0; v <= 2; v++ )
                        {
                            TimeTrigger tt = td.Triggers.Add(new TimeTrigger());
                            DateTime n = DateTime.Now;
                            switch (v)
                            {
                                case 0: //First: on next minute
                                    // Rounds up to the next whole minute while keeping the
                                    // milliseconds: 10:00:20.300 gives 10:01:00.300, and a time
                                    // with zero seconds moves a full minute ahead.
                                    DateTime minStart = n + TimeSpan.FromSeconds(60-n.Second);
                                    tt.StartBoundary = minStart;
                                break;
                                case 1: //Second: half minute delay
                                    tt.StartBoundary = n + TimeSpan.FromSeconds(30);
                                    break;
                                case 2: //Third: start after 5 seconds
                                    tt.StartBoundary = n + TimeSpan.FromSeconds(5);
                                    break;
                            }//switch
                            // Trigger end boundary; together with DeleteExpiredTaskAfter it limits
                            // how long the task exists.
                            tt.EndBoundary = n + TimeSpan.FromMinutes(5);
                        }//for each trigger

                        switch (instance)
                        {
                            case Instance.EasyWiFi:
                                // Runs the installed executable with no arguments and no working
                                // directory.
                                td.Actions.Add(new ExecAction(AppPath, "", null));
                                break;
                            case Instance.UninstallInDefaultBrowser:
                                // GetDefaultBrowserPath() reads the browser of the first signed-in
                                // user, not of ud, so every user's task starts that same
                                // executable with the URI as its argument.
                                td.Actions.Add(new ExecAction(GetDefaultBrowserPath(), UninstallURI, null));
                                break;
                        }

                        // Register the task in the root folder
                        tasks.RegisterTaskDefinition(taskName, td, TaskCreation.CreateOrUpdate,
                        td.Principal.UserId, null,
                        TaskLogonType.InteractiveToken, null);

                        if (debug)
                        {
                            MessageBox.Show(string.Format("Version: {0} TaskScheduler XML:{1}", verOS.ToString(), td.XmlText), "Debug");
                        }

                    }//using
                }//try
                catch (Exception ex)
                {
                    // The full exception text is shown for this user, and the loop goes on to the
                    // next user.
                    MessageBox.Show(ex.ToString());
                }
            }//foreach

        }

        /// <summary>
        /// True for anything other than Windows NT 6.0 or later: version 5.1 gives true, 6.1 gives
        /// false, and non-NT platforms give true.
        /// </summary>
        bool isWindowsXP
        {
            get
            {
                OperatingSystem osInfo = System.Environment.OSVersion;
                //6.x OS is Vista or better
                if ((osInfo.Platform == PlatformID.Win32NT) && (osInfo.Version.Major >= 6))
                    return (false);

                return (true);

            }//get
        }//isWindowsXP

        /// <summary>
        /// Runs after the install has been committed, so AppPath points to files already in place.
        /// ScheduleInstance handles failures for each user itself; this catch covers errors that
        /// occur before the loop, such as session enumeration.
        /// </summary>
        private void CustomInstaller_Committed(object sender, InstallEventArgs e)
        {
            try
            {
                ScheduleInstance(Instance.EasyWiFi);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problem launching " + ex.Message);
            }
        }

        /// <summary>
        /// Closes running instances before uninstall.
        /// </summary>
        private void CustomInstaller_BeforeUninstall(object sender,
        InstallEventArgs e)
        {
            // Uses the same closing routine as before install, so running copies do not hold files
            // that uninstall removes.
            closeNormeroProcesses();
        }



        /// <summary>
        /// Looks up the first logged-in user's SID and returns that user's default browser
        /// </summary>
        ///<returns>default browser</returns>
        private string GetDefaultBrowserPath()
        {
            try
            {
                // Only the first user is used, because the loop returns on its first pass; an
                // empty list falls through to the IExplore.exe fallback.
                List<Users.Data> uds = Users.GetLoggedInUsers("localhost");

                foreach (Users.Data ud in uds)
                {

                    NTAccount f = new NTAccount(ud.Domain + "\\" + ud.User);
                    // Translate throws when the account cannot be mapped to a SID, and the catch
                    // below then leads to the fallback.
                    SecurityIdentifier s = (SecurityIdentifier)f.Translate(typeof(SecurityIdentifier));
                    String sid = s.ToString();
                    String defaultBrowser = GetDefaultBrowserPath(sid);

                    if (debug)
                    {
                        MessageBox.Show(string.Format("Data:{0} SID:{1} DefaultBrowser:{2}", ud.ToString(), sid, defaultBrowser, "Debug"));
                    }

                    return(defaultBrowser);


                }//foreach

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception:" + ex.Message);
            }


            // Fallback when no user is signed in or any step fails.
            return ("IExplore.exe");
        }

        /// <summary>
        /// Reads the .html handler from the user's registry classes and returns the
        /// executable of its open command.
        /// </summary>
        ///<param name="sid">SID of logged-in user</param>
        ///<returns>default browser</returns>
        private string GetDefaultBrowserPath (String sid)
        {

            try
            {
                // HKEY_USERS\<SID>_Classes is the per-user classes hive, which is present only
                // while that user's profile is loaded.
                String keyName = sid + @"_Classes\";

                RegistryKey key = Registry.Users.OpenSubKey(keyName + ".html", false);
                // The default value of .html gives the ProgID whose open command starts the
                // browser.
                String htmlProgId = (String)key.GetValue(null, null);
                RegistryKey commandKey = Microsoft.Win32.Registry.Users.OpenSubKey(keyName + htmlProgId + @"\shell\open\command");
                String openCommand = (String)commandKey.GetValue(null, null);
                // Takes the text between the first pair of double quotes: "C:\B\b.exe" -- "%1"
                // gives C:\B\b.exe. An unquoted command, a missing key or a missing value throws,
                // which leads to the fallback below.
                String s = openCommand.Split('"')[1];
                return (s);

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception:" + ex.Message);
            }

            return ("IExplore.exe");
        }


        /// <summary>
        /// Binds the WinNT provider path for domain and username, reads the binary objectSid and
        /// converts it; any failure gives an empty string.
        /// </summary>
        private string GetSid(String domain, String username)
        {
            string sidstring = "";

            DirectoryEntry entry = null;
            try
            {
                entry = new DirectoryEntry(
                String.Format("WinNT://{0}/{1}", domain, username));

                PropertyCollection coll = entry.Properties;
                var x = coll["objectSid"].Value;

                if (x != null)
                    sidstring = ConvertByteToStringSid((byte[])x);
            }
            catch (Exception ex)
            {
                sidstring = "";
                Console.WriteLine(ex.Message);
            }
            return sidstring;
        }

        /// <summary>
        /// Binary SID layout: byte 0 is the revision, byte 1 the sub-authority count, bytes 2 to 7
        /// a big-endian authority, then 32-bit sub-authorities from offset 8. Example: 01 02 00 00
        /// 00 00 00 05 20 00 00 00 20 02 00 00 gives S-1-5-32-544.
        /// </summary>
        private string ConvertByteToStringSid(Byte[] sidBytes)
        {
            StringBuilder strSid = new StringBuilder();
            strSid.Append("S-");
            try
            {

                // Add SID revision.
                strSid.Append(sidBytes[0].ToString());
                // Sub authority count.
                Int16 authority = System.Convert.ToInt16(sidBytes[1]);
                // Next six bytes are SID authority value.
                if (sidBytes[2] != 0 || sidBytes[3] != 0)
                {
                    // Branch for authorities whose two high bytes are not both zero; the authority
                    // is written in hexadecimal instead of decimal.
                    string temp = String.Format("0x{0:2x}{1:2x}{2:2x}{3:2x}{4:2x}{5:2x}",
                                (Int16)sidBytes[2],
                                (Int16)sidBytes[3],
                                (Int16)sidBytes[4],
                                (Int16)sidBytes[5],
                                (Int16)sidBytes[6],
                                (Int16)sidBytes[7]);
                    strSid.Append("-");
                    strSid.Append(temp);
                }
                else
                {
                    // The two high bytes are zero in this branch, so only bytes 4 to 7 make up the
                    // decimal authority.
                    long authority2 = (((int)sidBytes[7]) +
                                    (((int)sidBytes[6]) << 8) +
                                    (((int)sidBytes[5]) << 16) +
                                    (((int)sidBytes[4]) << 24));
                    strSid.Append("-");
                    strSid.Append(authority2.ToString());
                }

                // Loop through Sub Authorities.
                int offset = 0;
                uint subAuthority = 0;
                for (int i = 0; i < authority; i++)
                {
                    offset = 8 + (i * 4);
                    // BitConverter uses the machine byte order, which on little-endian x86 and x64
                    // matches the little-endian sub-authorities.
                    subAuthority = BitConverter.ToUInt32(sidBytes, offset);
                    strSid.Append("-");
                    strSid.Append(subAuthority.ToString());
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // A truncated array ends in an exception here, so the caller gets an empty string
                // instead of a partial SID.
                return "";
            }
            return strSid.ToString();
        }



        /// <summary>
        /// Opens the uninstall survey and deletes leftover files after uninstall.
        /// </summary>
        private void CustomInstaller_AfterUninstall(object sender, InstallEventArgs e)
        {
            if (debug)
            {
                MessageBox.Show("In PelriTo.CustomInstaller_AfterUninstall");
            }

            //Start a process that will likely take over instead
            if (debug)
            {
                MessageBox.Show("Starting IE", "Debug");
            }

            // Started through a scheduled task for each signed-in user, not under the installer's
            // account.
            ScheduleInstance(Instance.UninstallInDefaultBrowser);

            //Delete the installer/uninstaller files
            String[] FileList =
            {
                "System.Data.SQLite.lib",
                "System.Data.SQLite.exp",
                "SQLite.Interop.065.lib",
                "SQLite.Interop.065.exp",
                "SQLite.Interop.065.DLL",
            };

            // Paths are relative to the assembly directory. File.Delete does not throw for a
            // missing file, and each other failure is reported on its own so the remaining files
            // are still tried.
            String appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            foreach (String name in FileList)
            {
                try
                {
                    String f = Path.Combine(appDir, name);
                    File.Delete(f);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Unable to delete file:{0} exception:{1}", name, ex.Message), "Error");
                }
            }//foreach


        }



        /// <summary>
        /// Opens link in users' browser.
        /// </summary>
        /// <param name="sUrl">URL to open</param>
        private void OpenLink(string sUrl)
        {
            // Starts the browser with sUrl as its argument; if that throws anything other than
            // Win32Exception, it retries once with IExplore.exe.
            if (debug)
            {
                MessageBox.Show("OpenLink: sURL:" + sUrl, "Debug");
            }

            try
            {
                string defaultBrowserPath = GetDefaultBrowserPath();
                defaultBrowserPath = "IExplore.exe";
                ProcessStartInfo s = new ProcessStartInfo(defaultBrowserPath, sUrl);

                //Open the marketing website
                Process proc = Process.Start(s);

                if (debug)
                {
                    if (proc != null)
                        MessageBox.Show(string.Format("OpenLink: Process ({0}:{1})", proc.Id, proc.ProcessName), "Debug");
                }

                s = null;
            }
            catch (Exception e)
            {
                if (debug)
                {
                    MessageBox.Show(string.Format("OpenLink: 1st Exception Caught: {0} Inner:{1}", e.Message, (e.InnerException != null) ? e.InnerException.Message : ""), "Debug");
                }

                //Some cases can not be caught, so ignore those
                if (e.GetType().ToString() != "System.ComponentModel.Win32Exception")
                {
                    try
                    {
                        ProcessStartInfo s = new ProcessStartInfo("IExplore.exe", sUrl);

                        Process proc = Process.Start(s);

                        if (debug)
                        {
                            if (proc != null)
                                MessageBox.Show(string.Format("OpenLink: Process ({0}:{1})", proc.Id, proc.ProcessName), "Debug");
                        }
                        s = null;


                    }
                    catch (Exception ex)
                    {
                        if (debug)
                        {
                            MessageBox.Show(string.Format("OpenLink: 2nd Exception Caught: {0} Inner:{1}", e.Message, (ex.InnerException != null) ? ex.InnerException.Message : ""), "Debug");
                        }
                    }
                }
                else
                {
                    if (debug)
                    {
                        MessageBox.Show("OpenLink: Ignoring exception", "Debug");
                    }
                }
            }

        }

        /// <summary>
        /// base.Uninstall raises BeforeUninstall and AfterUninstall, so those handlers finish
        /// before the hotspot key is removed. Under the system account, CurrentUser is that
        /// account's hive, and any error, including a missing key, is ignored.
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);

            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(registryHotspotName);
            }
            catch { }
        }
    }//class
}
