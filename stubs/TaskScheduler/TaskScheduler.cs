// Stand-in for Microsoft.Win32.TaskScheduler.dll of the TaskScheduler package, which drives the Windows Task
// Scheduler service through COM and cannot run here. It holds only the members PelriTo calls, and
// RegisterTaskDefinition records each registered task as one line of the task file ($NORMERO_TASKS, default
// normero-tasks.txt in the temp folder): name, user, logon type, triggers (start/end), actions, tab-separated.
// A task of the same name is replaced (TaskCreation.Update) or refused (Create alone), as the service does.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

[assembly: AssemblyVersion("2.12.1.0")]

namespace Microsoft.Win32.TaskScheduler
{
	public enum TaskLogonType { None, Password, S4U, InteractiveToken, Group, ServiceAccount, InteractiveTokenOrPassword }
	public enum TaskCreation { Create = 2, Update = 4, CreateOrUpdate = 6 }
	public enum TaskCompatibility { AT, V1, V2 }
	public enum TaskInstancesPolicy { Parallel, Queue, IgnoreNew, StopExisting }

	public sealed class TaskService : Component
	{
		// The library version of Task Scheduler 2.0, the service this stand-in models.
		public Version HighestSupportedVersion => new Version(1, 2);
		public TaskFolder RootFolder { get; } = new TaskFolder();
		public TaskDefinition NewTask() => new TaskDefinition();
	}

	public sealed class TaskFolder
	{
		public Task RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation createType, string userId, string password, TaskLogonType logonType, string sddl)
		{
			string file = Environment.GetEnvironmentVariable("NORMERO_TASKS");
			if (string.IsNullOrEmpty(file))
				file = Path.Combine(Path.GetTempPath(), "normero-tasks.txt");
			List<string> tasks = File.Exists(file) ? File.ReadAllLines(file).ToList() : new List<string>();
			int old = tasks.FindIndex(l => l.StartsWith(path + "\t"));
			if ((old >= 0 ? createType & TaskCreation.Update : createType & TaskCreation.Create) == 0)
				throw new InvalidOperationException((old >= 0 ? "Task exists: " : "No such task: ") + path);
			if (old >= 0)
				tasks.RemoveAt(old);
			definition.Principal.UserId = userId ?? definition.Principal.UserId;
			definition.Principal.LogonType = logonType;
			tasks.Add(path + "\t" + definition.XmlText);
			File.WriteAllLines(file, tasks);
			return new Task { Name = path };
		}
	}

	public sealed class Task { public string Name { get; internal set; } }

	public sealed class TaskDefinition
	{
		public TaskPrincipal Principal { get; } = new TaskPrincipal();
		public TaskRegistrationInfo RegistrationInfo { get; } = new TaskRegistrationInfo();
		public TaskSettings Settings { get; } = new TaskSettings();
		public TriggerCollection Triggers { get; } = new TriggerCollection();
		public ActionCollection Actions { get; } = new ActionCollection();
		// Here the task as the task file records it (after its name), not XML.
		public string XmlText => string.Join("\t", Principal.UserId, Principal.LogonType,
			string.Join(" ", Triggers.Select(t => t.StartBoundary.ToString("s") + "/" + t.EndBoundary.ToString("s"))), string.Join("\t", Actions));
	}

	public sealed class TaskPrincipal { public string UserId { get; set; } public TaskLogonType LogonType { get; set; } }

	public sealed class TaskRegistrationInfo { public string Author { get; set; } public string Description { get; set; } public string URI { get; set; } public Version Version { get; set; } }

	public sealed class TaskSettings
	{
		public bool AllowDemandStart { get; set; }
		public bool AllowHardTerminate { get; set; }
		public TaskCompatibility Compatibility { get; set; }
		public TimeSpan DeleteExpiredTaskAfter { get; set; }
		public bool DisallowStartIfOnBatteries { get; set; }
		public TimeSpan ExecutionTimeLimit { get; set; }
		public bool Hidden { get; set; }
		public TaskInstancesPolicy MultipleInstances { get; set; }
		public ProcessPriorityClass Priority { get; set; }
		public bool RunOnlyIfIdle { get; set; }
		public bool RunOnlyIfNetworkAvailable { get; set; }
		public bool StartWhenAvailable { get; set; }
		public bool StopIfGoingOnBatteries { get; set; }
		public bool WakeToRun { get; set; }
	}

	public abstract class Trigger { public DateTime StartBoundary { get; set; } public DateTime EndBoundary { get; set; } }

	public sealed class TimeTrigger : Trigger { }

	public sealed class TriggerCollection : List<Trigger>
	{
		public TTrigger Add<TTrigger>(TTrigger unboundTrigger) where TTrigger : Trigger { base.Add(unboundTrigger); return unboundTrigger; }
	}

	public abstract class Action { }

	public sealed class ExecAction : Action
	{
		public ExecAction(string path, string arguments, string workingDirectory) { Path = path; Arguments = arguments; WorkingDirectory = workingDirectory; }
		public string Path { get; set; }
		public string Arguments { get; set; }
		public string WorkingDirectory { get; set; }
		public override string ToString() => (Path + " " + Arguments).TrimEnd();
	}

	public sealed class ActionCollection : List<Action>
	{
		public TAction Add<TAction>(TAction action) where TAction : Action { base.Add(action); return action; }
	}
}
