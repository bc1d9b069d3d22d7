/*
 * Runs the PelriTo installer's steps, by name through reflection, on a background thread, the way
 * an install utility would. NORMERO_TASKS points the task registration at a file in a per-test
 * folder, so a test can read the registered task back as one tab-separated line. Install is
 * checked for a stopped running copy, a removed Run entry and a task for the signed-in user.
 * Uninstall is checked for deleted leftover files, a deleted registry key and a scheduled
 * uninstall task.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Normero.Tests
{
	// The installer's custom action, PelriTo, run as root (its constructor demands SYSTEM, which is root under Mono).
	[Collection("world")]
	public class InstallerTests
	{
		/// <summary>
		/// Created as the field is initialised, so each test's task file has a folder.
		/// </summary>
		readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"))).FullName;
		/// <summary>
		/// The installer's own folder, where the leftover files are written and the scheduled
		/// program is expected.
		/// </summary>
		readonly string appDir = Path.GetDirectoryName(typeof(PelriTo.PelriTo).Assembly.Location);

		// Raises the steps as an install utility does (under Mono, Installer's own Install/Commit/Uninstall raise no
		// events), on a thread of its own, so that a message box, which waits for a click, fails the test.
		static void Host(params string[] steps)
		{
			// Set on the host thread and checked after Join, so an installer exception fails the
			// test.
			Exception error = null;
			Thread host = new Thread(() =>
			{
				try
				{
					Installer installer = new PelriTo.PelriTo();
					foreach (string step in steps)
						typeof(Installer).GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(installer, new object[] { new Hashtable() });
				}
				catch (Exception e) { error = e; }
			}) { IsBackground = true };
			host.Start();
			// A thread still running after 30 s is taken to be stuck in a message box.
			Assert.True(host.Join(30000), "the installer shows a message box");
			Assert.Null(error);
		}

		[Fact]
		public void InstallClosesTheAppRemovesItsAutoRunAndSchedulesItForTheSignedInUser()
		{
			string tasks = Path.Combine(dir, "tasks.txt"), app = Path.Combine(dir, "EasyWiFi"), run = @"Software\Microsoft\Windows\CurrentVersion\Run";
			Environment.SetEnvironmentVariable("NORMERO_TASKS", tasks);
			// A copy of sleep named EasyWiFi gives a process the installer can find by that name.
			File.Copy("/bin/sleep", app);
			Process running = Process.Start(app, "60");
			// Waits until the process shows up by name, so the installer cannot run before it
			// exists.
			Assert.True(SpinWait.SpinUntil(() => Process.GetProcessesByName("EasyWiFi").Length > 0, 5000));
			Registry.LocalMachine.CreateSubKey(run).SetValue("Easy WiFi", "EasyWiFi.exe");

			Host("OnBeforeInstall", "Install", "OnAfterInstall", "OnCommitting", "Commit", "OnCommitted");

			Assert.True(running.WaitForExit(5000));
			Assert.Null(Registry.LocalMachine.OpenSubKey(run).GetValue("Easy WiFi"));
			// Single requires exactly one task line.
			string[] task = File.ReadAllLines(tasks).Single().Split('\t');
			Assert.Equal("Normero_" + Environment.UserName + "_EasyWiFi", task[0]);
			Assert.EndsWith("\\" + Environment.UserName, task[1]);
			Assert.Equal("InteractiveToken", task[2]);
			string[] triggers = task[3].Split(' ');
			Assert.Equal(3, triggers.Length);
			// The first trigger's start must fall on a whole minute.
			Assert.EndsWith(":00", triggers[0].Split('/')[0]);
			Assert.Equal(Path.Combine(appDir, "EasyWiFi.exe"), task[4]);
		}

		[Fact]
		public void UninstallSchedulesTheSurveyForTheSignedInUserDeletesLeftoverFilesAndTheStoredKey()
		{
			string tasks = Path.Combine(dir, "tasks.txt");
			Environment.SetEnvironmentVariable("NORMERO_TASKS", tasks);
			string[] leftovers = { "System.Data.SQLite.lib", "System.Data.SQLite.exp", "SQLite.Interop.065.lib", "SQLite.Interop.065.exp", "SQLite.Interop.065.DLL" };
			foreach (string f in leftovers)
				File.WriteAllText(Path.Combine(appDir, f), "");
			Registry.CurrentUser.CreateSubKey(@"Software\Normero\Hotspot").SetValue("registration", 2);

			Host("OnBeforeUninstall", "Uninstall", "OnAfterUninstall");

			Assert.DoesNotContain(leftovers, f => File.Exists(Path.Combine(appDir, f)));
			Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\Normero\Hotspot"));
			string[] task = File.ReadAllLines(tasks).Single().Split('\t');
			Assert.Equal("Normero_" + Environment.UserName + "_UninstallInDefaultBrowser", task[0]);
			Assert.Equal("InteractiveToken", task[2]);
			// The action is recorded as path and arguments joined by a space.
			Assert.Equal("IExplore.exe http://www.vendor.example/uninstall", task[4]);
		}
	}
}
