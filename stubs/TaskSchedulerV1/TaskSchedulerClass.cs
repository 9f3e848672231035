// Stand-in for the Task Scheduler 1.0 service coclasses (TaskSchedulerClass, TaskClass), compiled
// into the program because the interfaces are internal. Work items are text files
// $STUB_STATE/TaskSchedulerV1/<name>.job; strings and arrays are handed out in CoTaskMem as the
// service does (Unicode strings, never a null pointer; S_FALSE at the end of an enumeration).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using MusicExtractor.Unmanaged;
using MusicExtractor.Unmanaged.ComHelpers;

namespace MusicExtractor.TaskSchedulers.Interop
{
    internal class TaskSchedulerClass : ITaskScheduler
    {
        internal const string k_extension = ".job";
        private string m_computer;

        internal static string Folder
        {
            get
            {
                string state = Environment.GetEnvironmentVariable("STUB_STATE");
                if (string.IsNullOrEmpty(state))
                {
                    state = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "stubs");
                }
                string folder = Path.Combine(state, "TaskSchedulerV1");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        internal static string JobPath(string name)
        {
            return Path.Combine(Folder, name + k_extension);
        }

        public HResult SetTargetComputer(string name)
        {
            // The name is only stored and handed back by GetTargetComputer, and jobs stay in the
            // local folder, whereas the service would then work on that computer's tasks.
            m_computer = name;
            return HResult.OK;
        }

        public HResult GetTargetComputer(out IntPtr name)
        {
            name = Marshal.StringToCoTaskMemUni(m_computer ?? "\\\\" + Environment.MachineName);
            return HResult.OK;
        }

        public HResult Enum(out IEnumWorkItems items)
        {
            items = new WorkItemEnum(Directory.GetFiles(Folder, "*" + k_extension).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            return HResult.OK;
        }

        public HResult Activate(string name, ref Guid riid, out ITask activated)
        {
            activated = File.Exists(JobPath(name)) ? TaskClass.Load(name) : null;
            return activated == null ? HResult.CorFileNotFound : HResult.OK;
        }

        public HResult Delete(string name)
        {
            if (!File.Exists(JobPath(name)))
            {
                return HResult.CorFileNotFound;
            }
            File.Delete(JobPath(name));
            return HResult.OK;
        }

        public HResult NewWorkItem(string taskName, ref Guid clsid, ref Guid riid, out ITask activated)
        {
            activated = File.Exists(JobPath(taskName)) ? null : new TaskClass(taskName);
            return activated == null ? HResult.FileExists : HResult.OK;
        }

        public HResult AddWorkItem(string taskName, ITask workItem)
        {
            if (File.Exists(JobPath(taskName)))
            {
                return HResult.FileExists;
            }
            ((TaskClass)workItem).SaveAs(taskName);
            return HResult.OK;
        }

        public HResult IsOfType(string name, ref Guid riid)
        {
            return File.Exists(JobPath(name)) ? HResult.OK : HResult.False;
        }
    }

    internal sealed class WorkItemEnum : IEnumWorkItems
    {
        private readonly string[] m_names;
        private int m_position;

        public WorkItemEnum(string[] names)
        {
            m_names = names;
        }

        /// <summary>An array of LPWSTR in CoTaskMem, each string in CoTaskMem too.</summary>
        public HResult Next(int taskNumber, out IntPtr fileNames, IntPtr fetchedNumber)
        {
            int count = Math.Max(0, Math.Min(taskNumber, m_names.Length - m_position));
            fileNames = IntPtr.Zero;
            if (count > 0)
            {
                fileNames = Marshal.AllocCoTaskMem(IntPtr.Size * count);
                for (int i = 0; i < count; i++)
                {
                    Marshal.WriteIntPtr(fileNames, i * IntPtr.Size, Marshal.StringToCoTaskMemUni(m_names[m_position++]));
                }
            }
            if (fetchedNumber != IntPtr.Zero)
            {
                Marshal.WriteInt32(fetchedNumber, count);
            }
            return count == taskNumber ? HResult.OK : HResult.False;
        }

        public HResult Skip(int numberOfToSkip)
        {
            m_position = Math.Min(m_names.Length, m_position + numberOfToSkip);
            return m_position < m_names.Length ? HResult.OK : HResult.False;
        }

        public HResult Reset()
        {
            m_position = 0;
            return HResult.OK;
        }

        public HResult Clone(out IEnumWorkItems cloned)
        {
            cloned = new WorkItemEnum(m_names) { m_position = m_position };
            return HResult.OK;
        }
    }

    /// <summary>A trigger of a task; the task keeps copies of what is set.</summary>
    internal sealed class TriggerClass : ITaskTrigger
    {
        internal TaskTrigger Value = new TaskTrigger();

        public HResult SetTrigger(TaskTrigger trigger)
        {
            Value = trigger.Clone();
            return HResult.OK;
        }

        public HResult GetTrigger(TaskTrigger trigger)
        {
            TaskClass.CopyStructure(Value, trigger);
            return HResult.OK;
        }

        public HResult GetTriggerString(out IntPtr trigger)
        {
            trigger = Marshal.StringToCoTaskMemUni(Describe(Value));
            return HResult.OK;
        }

        internal static string Describe(TaskTrigger t)
        {
            string at = t.StartDateTime.ToString("H:mm") + " に実行、開始日 " + t.StartDateTime.ToString("yyyy/MM/dd");
            switch (t.TriggerType)
            {
                case TriggerType.Once: return t.StartDateTime.ToString("yyyy/MM/dd H:mm") + " に 1 回実行";
                case TriggerType.Daily: return t.GetAsDaily().DaysInterval + " 日ごと " + at;
                case TriggerType.Weekly: return t.GetAsWeekly().WeeksInterval + " 週ごと " + t.GetAsWeekly().DaysOfWeek + " " + at;
                case TriggerType.MonthlyDate: return t.GetAsMonthlyDate().Months + " の " + string.Join(",", t.GetAsMonthlyDate().GetDaysEnabled()) + " 日 " + at;
                case TriggerType.MonthlyDayOfWeek: return t.GetAsMonthlyDayOfWeek().Months + " の " + t.GetAsMonthlyDayOfWeek().WhichWeek + " " + t.GetAsMonthlyDayOfWeek().DaysOfWeek + " " + at;
                case TriggerType.OnIdle: return "アイドル時に実行";
                case TriggerType.AtSystemStart: return "システム起動時に実行";
                default: return "ログオン時に実行";
            }
        }
    }

    internal class TaskClass : ITask, IPersistFile
    {
        private string m_name;
        private readonly List<TriggerClass> m_triggers = new List<TriggerClass>();
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();
        private Process m_process;

        public TaskClass()
        {
        }

        internal TaskClass(string name)
        {
            m_name = name;
        }

        #region 保存と読み込み

        internal static TaskClass Load(string name)
        {
            TaskClass task = new TaskClass(name);
            foreach (string line in File.ReadAllLines(TaskSchedulerClass.JobPath(name), Encoding.UTF8))
            {
                int i = line.IndexOf('=');
                if (i <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, i), value = line.Substring(i + 1);
                if (key.StartsWith("TriggerData"))
                {
                    byte[] data = Enumerable.Range(0, value.Length / 2).Select(b => Convert.ToByte(value.Substring(b * 2, 2), 16)).ToArray();
                    TriggerClass trigger = new TriggerClass();
                    GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
                    Marshal.PtrToStructure(handle.AddrOfPinnedObject(), trigger.Value);
                    handle.Free();
                    task.m_triggers.Add(trigger);
                }
                else if (!key.StartsWith("Trigger"))
                {
                    task.m_values[key] = value;
                }
            }
            return task;
        }

        internal void SaveAs(string name)
        {
            m_name = name;
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> value in m_values.OrderBy(v => v.Key, StringComparer.Ordinal))
            {
                text.AppendLine(value.Key + "=" + value.Value);
            }
            for (int i = 0; i < m_triggers.Count; i++)
            {
                text.AppendLine("Trigger" + i + "=" + TriggerClass.Describe(m_triggers[i].Value));
                using (CoTaskMem memory = CoTaskMem.FromStructure(m_triggers[i].Value))
                {
                    text.AppendLine("TriggerData" + i + "=" + BitConverter.ToString(memory.ReadBytes(Marshal.SizeOf(typeof(TaskTrigger)))).Replace("-", ""));
                }
            }
            File.WriteAllText(TaskSchedulerClass.JobPath(name), text.ToString(), Encoding.UTF8);
        }

        /// <summary>Copies a sequential class into another instance, as the service fills an out buffer.</summary>
        internal static void CopyStructure(object source, object target)
        {
            using (CoTaskMem memory = CoTaskMem.FromStructure(source))
            {
                Marshal.PtrToStructure(memory.Address, target);
            }
        }

        private string Get(string key, string otherwise = "")
        {
            return m_values.TryGetValue(key, out string value) ? value : otherwise;
        }

        private HResult Set(string key, object value)
        {
            m_values[key] = Convert.ToString(value) ?? "";
            return HResult.OK;
        }

        private static HResult String(string value, out IntPtr pointer)
        {
            pointer = Marshal.StringToCoTaskMemUni(value ?? "");
            return HResult.OK;
        }

        private HResult Number(string key, int otherwise, out int value)
        {
            value = int.Parse(Get(key, otherwise.ToString()));
            return HResult.OK;
        }

        private HResult Number(string key, short otherwise, out short value)
        {
            value = short.Parse(Get(key, otherwise.ToString()));
            return HResult.OK;
        }

        #endregion

        #region 予定時刻

        /// <summary>The times the stored triggers fire in [begin, end], earliest first: each trigger is counted up to max, then they are merged.</summary>
        private List<DateTime> RunTimes(DateTime begin, DateTime end, int max)
        {
            List<DateTime> times = new List<DateTime>();
            Number("Flags", 0, out int flags);
            if ((flags & (int)TaskFlags.Disabled) != 0)
            {
                return times;
            }
            foreach (TaskTrigger t in m_triggers.Select(c => c.Value))
            {
                if ((t.Flags & TriggerFlags.Disabled) != 0)
                {
                    continue;
                }
                DateTime last = (t.Flags & TriggerFlags.HasEndDate) != 0 ? t.EndDate.AddDays(1) : DateTime.MaxValue.Date;
                DateTime start = t.StartDateTime;
                // a firing repeats every WatchInterval while TaskDuration lasts
                int repeats = t.WatchInterval > TimeSpan.Zero ? Math.Max(1, (int)Math.Ceiling(t.TaskDuration.TotalMinutes / t.WatchInterval.TotalMinutes)) : 1;
                int count = 0;
                for (DateTime day = start.Date; day <= end.Date && day < last && count < max; day = day.AddDays(1))
                {
                    for (int k = 0; k < repeats && count < max && Fires(t, start, day); k++)
                    {
                        DateTime time = day + start.TimeOfDay + TimeSpan.FromTicks(t.WatchInterval.Ticks * k);
                        if (time >= begin && time <= end && time >= start)
                        {
                            times.Add(time);
                            count++;
                        }
                    }
                    if (t.TriggerType == TriggerType.Once || t.TriggerType > TriggerType.MonthlyDayOfWeek)
                    {
                        break;
                    }
                }
            }
            return times.OrderBy(d => d).Distinct().Take(max).ToList();
        }

        private static bool Fires(TaskTrigger t, DateTime start, DateTime day)
        {
            switch (t.TriggerType)
            {
                case TriggerType.Once:
                    return day == start.Date;
                case TriggerType.Daily:
                    return (day - start.Date).Days % Math.Max(1, t.GetAsDaily().DaysInterval) == 0;
                case TriggerType.Weekly:
                    WeeklyTrigger weekly = t.GetAsWeekly();
                    int weeks = ((day - start.Date).Days + (int)start.DayOfWeek) / 7;
                    return weeks % Math.Max(1, weekly.WeeksInterval) == 0 && ((int)weekly.DaysOfWeek & (1 << (int)day.DayOfWeek)) != 0;
                case TriggerType.MonthlyDate:
                    MonthlyDateTrigger monthly = t.GetAsMonthlyDate();
                    return ((int)monthly.Months & (1 << (day.Month - 1))) != 0 && monthly.IsDayEnabled(day.Day);
                case TriggerType.MonthlyDayOfWeek:
                    MonthlyDayOfWeekTrigger dow = t.GetAsMonthlyDayOfWeek();
                    int week = dow.WhichWeek == WhichWeek.LastWeek ? (day.AddDays(7).Month != day.Month ? (int)WhichWeek.LastWeek : 0) : (day.Day - 1) / 7 + 1;
                    return ((int)dow.Months & (1 << (day.Month - 1))) != 0 && ((int)dow.DaysOfWeek & (1 << (int)day.DayOfWeek)) != 0 && week == (int)dow.WhichWeek;
                default:
                    return false;
            }
        }

        private static void Fill(SystemTimeClass target, DateTime? time)
        {
            if (time.HasValue)
            {
                CopyStructure(new SystemTimeClass(time.Value), target);
            }
            else
            {
                using (CoTaskMem memory = new CoTaskMem(Marshal.SizeOf(typeof(SystemTimeClass))))
                {
                    memory.Clear(Marshal.SizeOf(typeof(SystemTimeClass)));
                    Marshal.PtrToStructure(memory.Address, target);
                }
            }
        }

        #endregion

        #region ITask

        public HResult CreateTrigger(out short newTriggerIndex, out ITaskTrigger newTrigger)
        {
            TriggerClass trigger = new TriggerClass();
            m_triggers.Add(trigger);
            newTriggerIndex = (short)(m_triggers.Count - 1);
            newTrigger = trigger;
            return HResult.OK;
        }

        public HResult DeleteTrigger(short triggerIndex)
        {
            if (triggerIndex < 0 || triggerIndex >= m_triggers.Count)
            {
                return HResult.InvalidArg;
            }
            m_triggers.RemoveAt(triggerIndex);
            return HResult.OK;
        }

        public HResult GetTriggerCount(out short count)
        {
            count = (short)m_triggers.Count;
            return HResult.OK;
        }

        public HResult GetTrigger(short triggerIndex, out ITaskTrigger trigger)
        {
            trigger = triggerIndex >= 0 && triggerIndex < m_triggers.Count ? m_triggers[triggerIndex] : null;
            return trigger == null ? HResult.InvalidArg : HResult.OK;
        }

        public HResult GetTriggerString(short triggerIndex, out IntPtr triggerDescription)
        {
            triggerDescription = IntPtr.Zero;
            return triggerIndex >= 0 && triggerIndex < m_triggers.Count ? m_triggers[triggerIndex].GetTriggerString(out triggerDescription) : HResult.InvalidArg;
        }

        public HResult GetRunTimes(SystemTimeClass begin, SystemTimeClass end, ref short count, out IntPtr taskTimes)
        {
            List<DateTime> times = RunTimes(begin.ToDateTime(), end.ToDateTime(), count);
            int size = Marshal.SizeOf(typeof(SystemTimeClass));
            taskTimes = Marshal.AllocCoTaskMem(Math.Max(1, times.Count) * size);
            for (int i = 0; i < times.Count; i++)
            {
                Marshal.StructureToPtr(new SystemTimeClass(times[i]), taskTimes + i * size, false);
            }
            count = (short)times.Count;
            return times.Count > 0 ? HResult.OK : HResult.False;
        }

        public HResult GetNextRunTime(SystemTimeClass nextRunTime)
        {
            List<DateTime> times = RunTimes(DateTime.Now, DateTime.MaxValue, 1);
            Fill(nextRunTime, times.Count > 0 ? times[0] : (DateTime?)null);
            // When nothing is scheduled this always gives TaskNoValidTriggers, whereas the service
            // reports disabled tasks and tasks with only event triggers through other status
            // codes.
            return times.Count > 0 ? HResult.OK : HResult.TaskNoValidTriggers;
        }

        public HResult SetIdleWait(short idleMinutes, short deadlineMinutes) { return Set("IdleWait", (ushort)idleMinutes + "," + (ushort)deadlineMinutes); }

        public HResult GetIdleWait(out short idleMinutes, out short deadlineMinutes)
        {
            string[] idle = Get("IdleWait", "10,60").Split(',');
            idleMinutes = (short)ushort.Parse(idle[0]);
            deadlineMinutes = (short)ushort.Parse(idle[1]);
            return HResult.OK;
        }

        /// <summary>Runs the application now, and remembers the time.</summary>
        public HResult Run()
        {
            string application = Get("ApplicationName");
            if (!File.Exists(application))
            {
                return HResult.CorFileNotFound;
            }
            // This process starts the application itself rather than the service. Priority,
            // MaxRunTime and the account are stored but not applied to it, unlike the service,
            // which applies them.
            ProcessStartInfo start = new ProcessStartInfo(application, Get("Parameters")) { UseShellExecute = false, WorkingDirectory = Get("WorkingDirectory") };
            m_process = Process.Start(start);
            Set("MostRecentRunTime", DateTime.Now.ToString("o"));
            SaveAs(m_name);
            return HResult.OK;
        }

        public HResult Terminate()
        {
            if (m_process == null || m_process.HasExited)
            {
                return HResult.Unexpected;
            }
            m_process.Kill();
            return HResult.OK;
        }

        public HResult EditWorkItem(IntPtr parentWindow, int reserved)
        {
            // Always E_NOTIMPL here, while the service shows the task's property sheet.
            return HResult.NotImplemented;
        }

        public HResult GetMostRecentRunTime(SystemTimeClass lastRunTime)
        {
            string last = Get("MostRecentRunTime");
            Fill(lastRunTime, last == "" ? (DateTime?)null : DateTime.Parse(last, null, System.Globalization.DateTimeStyles.RoundtripKind));
            return last == "" ? HResult.TaskHasNotRun : HResult.OK;
        }

        public HResult GetStatus(out TaskStatus status)
        {
            // Only Running, NotScheduled or Ready come back, while the service also reports states
            // such as disabled or has-not-run.
            status = m_process != null && !m_process.HasExited ? TaskStatus.Running : m_triggers.Count == 0 ? TaskStatus.NotScheduled : TaskStatus.Ready;
            return HResult.OK;
        }

        public HResult GetExitCode(out int exitCode)
        {
            // A task that has never run gives 0 with S_OK here, while the service answers with its
            // has-not-run status.
            exitCode = m_process != null && m_process.HasExited ? m_process.ExitCode : 0;
            return HResult.OK;
        }

        public HResult SetComment(string comment) { return Set("Comment", comment); }
        public HResult GetComment(out IntPtr comment) { return String(Get("Comment"), out comment); }
        public HResult SetCreator(string creator) { return Set("Creator", creator); }
        public HResult GetCreator(out IntPtr creator) { return String(Get("Creator"), out creator); }

        public HResult SetWorkItemData(short dataSize, byte[] data)
        {
            return Set("WorkItemData", data == null ? "" : BitConverter.ToString(data, 0, (ushort)dataSize).Replace("-", ""));
        }

        public HResult GetWorkItemData(out short dataSize, out IntPtr data)
        {
            string hex = Get("WorkItemData");
            dataSize = (short)(hex.Length / 2);
            data = Marshal.AllocCoTaskMem(Math.Max(1, hex.Length / 2));
            for (int i = 0; i < hex.Length / 2; i++)
            {
                Marshal.WriteByte(data, i, Convert.ToByte(hex.Substring(i * 2, 2), 16));
            }
            return HResult.OK;
        }

        public HResult SetErrorRetryCount(short retryCount) { return Set("ErrorRetryCount", retryCount); }
        public HResult GetErrorRetryCount(out short retryCount) { return Number("ErrorRetryCount", (short)0, out retryCount); }
        public HResult SetErrorRetryInterval(short retryInterval) { return Set("ErrorRetryInterval", retryInterval); }
        public HResult GetErrorRetryInterval(out short retryInterval) { return Number("ErrorRetryInterval", (short)0, out retryInterval); }
        public HResult SetFlags(TaskFlags flags) { return Set("Flags", (int)flags); }

        public HResult GetFlags(out TaskFlags flags)
        {
            Number("Flags", 0, out int value);
            flags = (TaskFlags)value;
            return HResult.OK;
        }

        /// <summary>
        /// The password is dropped and only the account name is kept, unlike the service, which
        /// stores the credentials.
        /// </summary>
        public HResult SetAccountInformation(string accountName, string password) { return Set("Account", accountName); }
        public HResult GetAccountInformation(out IntPtr accountName) { return String(Get("Account"), out accountName); }
        public HResult SetApplicationName(string appName) { return Set("ApplicationName", appName); }
        public HResult GetApplicationName(out IntPtr appName) { return String(Get("ApplicationName"), out appName); }
        public HResult SetParameters(string parameters) { return Set("Parameters", parameters); }
        public HResult GetParameters(out IntPtr parameters) { return String(Get("Parameters"), out parameters); }
        public HResult SetWorkingDirectory(string workingDirectory) { return Set("WorkingDirectory", workingDirectory); }
        public HResult GetWorkingDirectory(out IntPtr workingDirectory) { return String(Get("WorkingDirectory"), out workingDirectory); }
        public HResult SetPriority(ProcessPriorityClass priority) { return Set("Priority", (int)priority); }

        public HResult GetPriority(out ProcessPriorityClass priority)
        {
            Number("Priority", (int)ProcessPriorityClass.Normal, out int value);
            priority = (ProcessPriorityClass)value;
            return HResult.OK;
        }

        public HResult SetTaskFlags(int taskFlags) { return Set("TaskFlags", taskFlags); }
        public HResult GetTaskFlags(out int taskFlags) { return Number("TaskFlags", 0, out taskFlags); }
        public HResult SetMaxRunTime(int maxRunTime) { return Set("MaxRunTime", maxRunTime); }
        public HResult GetMaxRunTime(out int maxRunTime) { return Number("MaxRunTime", 259200000, out maxRunTime); }

        #endregion

        #region IPersistFile

        public void GetClassID(out Guid pClassID)
        {
            pClassID = new Guid("148BD520-A2AB-11CE-B11F-00AA00530503");
        }

        public int IsDirty()
        {
            return (int)HResult.OK;
        }

        public void Load(string pszFileName, int dwMode)
        {
            // Only the file name without its extension is used, so the job is read from the stub
            // folder whatever directory the path names, unlike a real job file, which is opened at
            // that path.
            TaskClass task = Load(Path.GetFileNameWithoutExtension(pszFileName));
            m_name = task.m_name;
            m_triggers.Clear();
            m_triggers.AddRange(task.m_triggers);
            m_values.Clear();
            foreach (KeyValuePair<string, string> value in task.m_values)
            {
                m_values[value.Key] = value.Value;
            }
        }

        public void Save(string pszFileName, bool fRemember)
        {
            // As in Load, any directory in the path is dropped and the job is written to the stub
            // folder under that name.
            SaveAs(pszFileName == null ? m_name : Path.GetFileNameWithoutExtension(pszFileName));
        }

        public void SaveCompleted(string pszFileName)
        {
        }

        public void GetCurFile(out string ppszFileName)
        {
            ppszFileName = TaskSchedulerClass.JobPath(m_name);
        }

        #endregion
    }
}
