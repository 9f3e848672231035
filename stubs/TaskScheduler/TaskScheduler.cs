// Stand-in for the Task Scheduler 2.0 COM interop (namespace TaskScheduler): the members the
// project calls. Registered folders are folders and registered tasks are text files under
// $STUB_STATE/TaskScheduler (default: a "stubs" folder under the user's local application data).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace TaskScheduler
{
    public enum _TASK_TRIGGER_TYPE2
    {
        TASK_TRIGGER_EVENT = 0, TASK_TRIGGER_TIME = 1, TASK_TRIGGER_DAILY = 2, TASK_TRIGGER_WEEKLY = 3,
        TASK_TRIGGER_MONTHLY = 4, TASK_TRIGGER_MONTHLYDOW = 5, TASK_TRIGGER_IDLE = 6, TASK_TRIGGER_REGISTRATION = 7,
        TASK_TRIGGER_BOOT = 8, TASK_TRIGGER_LOGON = 9, TASK_TRIGGER_SESSION_STATE_CHANGE = 11,
    }

    public enum _TASK_ACTION_TYPE
    {
        TASK_ACTION_EXEC = 0, TASK_ACTION_COM_HANDLER = 5, TASK_ACTION_SEND_EMAIL = 6, TASK_ACTION_SHOW_MESSAGE = 7,
    }

    public enum _TASK_CREATION
    {
        TASK_VALIDATE_ONLY = 1, TASK_CREATE = 2, TASK_UPDATE = 4, TASK_CREATE_OR_UPDATE = 6, TASK_DISABLE = 8,
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_NONE = 0, TASK_LOGON_PASSWORD = 1, TASK_LOGON_S4U = 2, TASK_LOGON_INTERACTIVE_TOKEN = 3,
        TASK_LOGON_GROUP = 4, TASK_LOGON_SERVICE_ACCOUNT = 5, TASK_LOGON_INTERACTIVE_TOKEN_OR_PASSWORD = 6,
    }

    public interface ITaskService
    {
        void Connect(object serverName, object user, object domain, object password);
        ITaskFolder GetFolder(string Path);
        ITaskDefinition NewTask(int flags);
    }

    public interface ITaskFolder
    {
        string Name { get; }
        ITaskFolderCollection GetFolders(int flags);
        ITaskFolder CreateFolder(string subFolderName, object sddl);
        IRegisteredTaskCollection GetTasks(int flags);
        void DeleteTask(string Name, int flags);
        IRegisteredTask RegisterTaskDefinition(string Path, ITaskDefinition pDefinition, int flags, object UserId, object password, _TASK_LOGON_TYPE LogonType, object sddl);
    }

    public interface ITaskFolderCollection : IEnumerable
    {
    }

    public interface IRegisteredTaskCollection : IEnumerable
    {
    }

    public interface IRegisteredTask
    {
        string Name { get; }
    }

    public interface ITaskDefinition
    {
        ITriggerCollection Triggers { get; }
        ITaskSettings Settings { get; }
        IActionCollection Actions { get; }
    }

    public interface ITriggerCollection
    {
        ITrigger Create(_TASK_TRIGGER_TYPE2 Type);
    }

    public interface ITrigger
    {
        bool Enabled { get; set; }
        string StartBoundary { get; set; }
    }

    public interface ITimeTrigger : ITrigger
    {
    }

    public interface IDailyTrigger : ITrigger
    {
        short DaysInterval { get; set; }
    }

    public interface IWeeklyTrigger : ITrigger
    {
        short DaysOfWeek { get; set; }
        short WeeksInterval { get; set; }
    }

    public interface ITaskSettings
    {
        bool WakeToRun { get; set; }
        bool DisallowStartIfOnBatteries { get; set; }
        bool StopIfGoingOnBatteries { get; set; }
    }

    public interface IActionCollection
    {
        IAction Create(_TASK_ACTION_TYPE Type);
    }

    public interface IAction
    {
    }

    public interface IExecAction : IAction
    {
        string Path { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
    }

    public class TaskSchedulerClass : ITaskService
    {
        private bool m_connected;

        /// <summary>The folder that holds the registered folders and tasks.</summary>
        internal static string Root
        {
            get
            {
                string state = Environment.GetEnvironmentVariable("STUB_STATE");
                if (string.IsNullOrEmpty(state))
                {
                    state = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "stubs");
                }
                return Path.Combine(state, "TaskScheduler");
            }
        }

        public void Connect(object serverName, object user, object domain, object password)
        {
            // All four arguments are ignored and the state is always local, whereas the service's
            // Connect can reach another computer or connect as another user.
            Directory.CreateDirectory(Root);
            m_connected = true;
        }

        public ITaskFolder GetFolder(string Path)
        {
            CheckConnected();
            string folder = System.IO.Path.Combine(Root, Path.Trim('\\').Replace('\\', System.IO.Path.DirectorySeparatorChar));
            if (!Directory.Exists(folder))
            {
                throw new FileNotFoundException("The folder is not registered.", Path);
            }
            return new TaskFolder(folder);
        }

        public ITaskDefinition NewTask(int flags)
        {
            CheckConnected();
            return new TaskDefinition();
        }

        private void CheckConnected()
        {
            if (!m_connected)
            {
                throw new COMException("The Task Scheduler service is not connected.", unchecked((int)0x80070005));
            }
        }
    }

    internal sealed class TaskFolder : ITaskFolder
    {
        private const string k_extension = ".task";
        private readonly string m_path;

        public TaskFolder(string path)
        {
            m_path = path;
        }

        public string Name
        {
            get { return m_path.TrimEnd(Path.DirectorySeparatorChar) == TaskSchedulerClass.Root ? "\\" : Path.GetFileName(m_path); }
        }

        public ITaskFolderCollection GetFolders(int flags)
        {
            return new Snapshot(Directory.GetDirectories(m_path).OrderBy(d => d, StringComparer.Ordinal).Select(d => (object)new TaskFolder(d)));
        }

        public ITaskFolder CreateFolder(string subFolderName, object sddl)
        {
            // The sddl argument is ignored, so no security descriptor is applied, unlike the
            // service, which applies the one given.
            string path = Path.Combine(m_path, subFolderName);
            if (Directory.Exists(path))
            {
                throw new COMException("The folder already exists.", unchecked((int)0x800700B7));
            }
            Directory.CreateDirectory(path);
            return new TaskFolder(path);
        }

        public IRegisteredTaskCollection GetTasks(int flags)
        {
            return new Snapshot(Directory.GetFiles(m_path, "*" + k_extension).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (object)new RegisteredTask(Path.GetFileNameWithoutExtension(f))));
        }

        public void DeleteTask(string Name, int flags)
        {
            string path = Path.Combine(m_path, Name + k_extension);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The task is not registered.", Name);
            }
            File.Delete(path);
        }

        public IRegisteredTask RegisterTaskDefinition(string Path, ITaskDefinition pDefinition, int flags, object UserId, object password, _TASK_LOGON_TYPE LogonType, object sddl)
        {
            string path = System.IO.Path.Combine(m_path, Path + k_extension);
            bool exists = File.Exists(path);
            // Only the TASK_CREATE and TASK_UPDATE bits are read. TASK_VALIDATE_ONLY and
            // TASK_DISABLE are ignored, so a validate-only call still writes the file, unlike the
            // service.
            if (exists && (flags & (int)_TASK_CREATION.TASK_UPDATE) == 0 || !exists && (flags & (int)_TASK_CREATION.TASK_CREATE) == 0)
            {
                throw new COMException(exists ? "The task already exists." : "The task does not exist.", unchecked((int)(exists ? 0x800700B7 : 0x80070002)));
            }
            TaskDefinition definition = (TaskDefinition)pDefinition;
            StringBuilder text = new StringBuilder();
            text.AppendLine("Name=" + Path);
            text.AppendLine("LogonType=" + LogonType);
            text.AppendLine("UserId=" + UserId);
            foreach (Trigger trigger in definition.TriggerList)
            {
                text.AppendLine("Trigger=" + trigger.Describe());
            }
            foreach (ExecAction action in definition.ActionList)
            {
                text.AppendLine("Action.Path=" + action.Path);
                text.AppendLine("Action.Arguments=" + action.Arguments);
                text.AppendLine("Action.WorkingDirectory=" + action.WorkingDirectory);
            }
            Settings settings = (Settings)definition.Settings;
            text.AppendLine("Settings.WakeToRun=" + settings.WakeToRun);
            text.AppendLine("Settings.DisallowStartIfOnBatteries=" + settings.DisallowStartIfOnBatteries);
            text.AppendLine("Settings.StopIfGoingOnBatteries=" + settings.StopIfGoingOnBatteries);
            // The task is only written out as text and never runs, unlike a task registered with
            // the service, which fires on its triggers.
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
            return new RegisteredTask(Path);
        }
    }

    internal sealed class Snapshot : ITaskFolderCollection, IRegisteredTaskCollection
    {
        private readonly List<object> m_items;

        public Snapshot(IEnumerable<object> items)
        {
            m_items = items.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    internal sealed class RegisteredTask : IRegisteredTask
    {
        public RegisteredTask(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    internal sealed class TaskDefinition : ITaskDefinition, ITriggerCollection, IActionCollection
    {
        internal readonly List<Trigger> TriggerList = new List<Trigger>();
        internal readonly List<ExecAction> ActionList = new List<ExecAction>();
        private readonly Settings m_settings = new Settings();

        public ITriggerCollection Triggers
        {
            get { return this; }
        }

        public ITaskSettings Settings
        {
            get { return m_settings; }
        }

        public IActionCollection Actions
        {
            get { return this; }
        }

        public ITrigger Create(_TASK_TRIGGER_TYPE2 Type)
        {
            Trigger trigger = new Trigger(Type);
            TriggerList.Add(trigger);
            return trigger;
        }

        public IAction Create(_TASK_ACTION_TYPE Type)
        {
            // Any other action type throws, while the service also creates COM handler, e-mail and
            // message actions.
            if (Type != _TASK_ACTION_TYPE.TASK_ACTION_EXEC)
            {
                throw new NotSupportedException("Only exec actions are supported.");
            }
            ExecAction action = new ExecAction();
            ActionList.Add(action);
            return action;
        }
    }

    internal sealed class Trigger : ITimeTrigger, IDailyTrigger, IWeeklyTrigger
    {
        private readonly _TASK_TRIGGER_TYPE2 m_type;

        public Trigger(_TASK_TRIGGER_TYPE2 type)
        {
            // Event, idle, registration, boot, logon and session triggers throw here, while the
            // service creates every trigger type in the enum.
            if (type != _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME && type != _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY && type != _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY)
            {
                throw new NotSupportedException("Only time, daily and weekly triggers are supported.");
            }
            m_type = type;
            Enabled = true;
            DaysInterval = 1;
            WeeksInterval = 1;
        }

        public bool Enabled { get; set; }
        public string StartBoundary { get; set; }
        public short DaysInterval { get; set; }
        public short DaysOfWeek { get; set; }
        public short WeeksInterval { get; set; }

        public string Describe()
        {
            string text = m_type.ToString().Replace("TASK_TRIGGER_", "") + " Start=" + StartBoundary + " Enabled=" + Enabled;
            if (m_type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY)
            {
                text += " DaysInterval=" + DaysInterval;
            }
            else if (m_type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY)
            {
                text += " WeeksInterval=" + WeeksInterval + " DaysOfWeek=" + DaysOfWeek;
            }
            return text;
        }
    }

    internal sealed class Settings : ITaskSettings
    {
        public bool WakeToRun { get; set; }
        public bool DisallowStartIfOnBatteries { get; set; } = true;
        public bool StopIfGoingOnBatteries { get; set; } = true;
    }

    internal sealed class ExecAction : IExecAction
    {
        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
    }
}
