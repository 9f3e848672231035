/*
 * Tests write wake-up schedules for timer reservations through three ITimeScheduler kinds:
 * cUTaskSchedulerV2, cUTaskSchedulerV1 and cUBootTimer. Each kind takes reservations by AddTimer
 * and then WriteSchedules, and the tests check what it leaves behind. STUB_STATE and XDG_DATA_HOME
 * point at a fresh temporary folder, which is where the V2 test looks for its task files. The
 * remaining tests use the task wrapper classes directly: task properties, triggers and their
 * copies, run-time computation, SystemTimeClass and CoTaskMem string reading.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MusicExtractor.TaskSchedulers;
using V1TaskScheduler = MusicExtractor.TaskSchedulers.TaskScheduler;
using MusicExtractor.Unmanaged;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// 起動スケジュールの書き出し（タスクスケジューラ 2.0 / 1.0、BootTimer）と 002 のラッパー
	/// </summary>
	public class SchedulerTests : IDisposable
	{
		/// <summary>
		/// xUnit builds one class instance per test, so every test gets its own state folder.
		/// </summary>
		private readonly string m_state = WaveFiles.NewFolder();

		public SchedulerTests()
		{
			Environment.SetEnvironmentVariable("STUB_STATE", m_state);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_state);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("STUB_STATE", null);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
		}

		/// <summary>日付指定、毎日、曜日指定（月・金）、使わない予約</summary>
		private static cUTimerItem[] Reserves()
		{
			cUTimerItem fixday = new cUTimerItem { IsOn = true, IsFixday = true, FixDate = new DateTime(2026, 12, 24), StartTime = new TimeSpan(12, 15, 0), FileName = "日付" };
			cUTimerItem everyday = new cUTimerItem { IsOn = true, IsEveryday = true, StartTime = new TimeSpan(12, 15, 0), FileName = "毎日" };
			cUTimerItem weekday = new cUTimerItem { IsOn = true, IsMonday = true, IsFriday = true, StartTime = new TimeSpan(12, 15, 0), FileName = "曜日" };
			cUTimerItem off = new cUTimerItem { IsOn = false, IsEveryday = true, FileName = "休み" };
			return new[] { fixday, everyday, weekday, off };
		}

		/// <summary>
		/// Adds every item and then writes once. For V2, writing with no items clears what was
		/// written before.
		/// </summary>
		private static void Write(ITimeScheduler scheduler, params cUTimerItem[] items)
		{
			foreach (cUTimerItem item in items)
			{
				scheduler.AddTimer(item);
			}
			scheduler.WriteSchedules();
		}

		[Fact]
		public void TaskScheduler2RegistersOneWakeTaskPerReservationAndReplacesOldOnes()
		{
			Write(new cUTaskSchedulerV2(1, "", ""), Reserves());
			string folder = Path.Combine(m_state, "TaskScheduler", "MusicExtractor");
			// Files are named by index and file name, and the off item at index 3 makes none.
			Assert.Equal(new[] { "0_日付.task", "1_毎日.task", "2_曜日.task" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
			string fixday = File.ReadAllText(Path.Combine(folder, "0_日付.task"));
			// The task starts at 12:14, one minute before the 12:15 reservation. It runs the
			// application with the silent argument and is allowed to wake the machine.
			Assert.Contains("Trigger=TIME Start=2026-12-24T12:14:00 Enabled=True", fixday);
			Assert.Contains("Action.Path=" + Application.ExecutablePath, fixday);
			Assert.Contains("Action.Arguments=silent", fixday);
			Assert.Contains("Settings.WakeToRun=True", fixday);
			// The daily trigger starts today at 12:14, whatever day the test runs.
			Assert.Contains("Trigger=DAILY Start=" + DateTime.Today.ToString("yyyy-MM-dd") + "T12:14:00", File.ReadAllText(Path.Combine(folder, "1_毎日.task")));
			Assert.Contains("DaysOfWeek=34", File.ReadAllText(Path.Combine(folder, "2_曜日.task")));

			// Writing an empty set removes the earlier task files.
			Write(new cUTaskSchedulerV2(1, "", ""));
			Assert.Empty(Directory.GetFiles(folder));

			// サービスに繋がらなければ、そう伝える
			string shown = null;
			// On every idle pass, closes any visible message box and keeps its caption, so a modal
			// box shown inside WriteSchedules does not block the test.
			EventHandler close = (s, e) =>
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
				{
					shown = box.Text;
					box.DialogResult = DialogResult.OK;
				}
			};
			string blocked = Path.Combine(m_state, "ファイル");
			File.WriteAllText(blocked, "");
			// STUB_STATE now names a plain file. The write is expected to fail and report it in a
			// message box captioned with the application name.
			Environment.SetEnvironmentVariable("STUB_STATE", blocked);
			Application.Idle += close;
			Write(new cUTaskSchedulerV2(1, "", ""), Reserves());
			// The handler is removed right away, so it closes no other boxes later.
			Application.Idle -= close;
			Assert.Equal(Properties.Resources.Application_Name, shown);
		}

		[Fact]
		public void TaskScheduler1WritesMusicExtractorTasksAndKeepsOthers()
		{
			V1TaskScheduler scheduler = new V1TaskScheduler();
			// A MusicExtractor_9 task and a foreign task exist before writing. The first is
			// expected to disappear and the second to be kept.
			scheduler.CreateTask("MusicExtractor_9");
			scheduler.CreateTask("他のタスク");
			Write(new cUTaskSchedulerV1(1), Reserves());

			// Ordinal ordering puts the ASCII names ahead of the Japanese one.
			Assert.Equal(new[] { "MusicExtractor_0", "MusicExtractor_1", "MusicExtractor_2", "他のタスク" }, scheduler.GetTaskNames().OrderBy(n => n, StringComparer.Ordinal));
			Task weekly = scheduler.GetTask("MusicExtractor_2");
			Assert.Equal(Application.ExecutablePath, weekly.ApplicationPath);
			Assert.Equal("silent", weekly.Parameters);
			Assert.Equal(TaskFlags.Interactive | TaskFlags.SystemRequired | TaskFlags.RunOnlyIfLoggedOn, weekly.Flags);
			Assert.Equal(Properties.Resources.cUHddRecorder_startupWord, weekly.Comment);
			TaskTrigger trigger = weekly.GetTrigger(0);
			Assert.Equal(TriggerType.Weekly, trigger.TriggerType);
			Assert.Equal(DaysOfWeek.Monday | DaysOfWeek.Friday, trigger.GetAsWeekly().DaysOfWeek);
			// The weekly trigger also starts at 12:14, one minute before the reservation.
			Assert.Equal(new TimeSpan(12, 14, 0), trigger.StartDateTime.TimeOfDay);
			Assert.Equal(new DateTime(2026, 12, 24, 12, 14, 0), scheduler.GetTask("MusicExtractor_0").GetTrigger(0).StartDateTime);
			Assert.Equal(TriggerType.Daily, scheduler.GetTask("MusicExtractor_1").GetTrigger(0).TriggerType);
		}

		[Fact]
		public void BootTimerScheduleIsRewrittenOnlyWhenItsWindowIsThere()
		{
			// The ini is written in Shift_JIS and must be read back with the same encoding.
			string folder = cUPathUtility.GetBootTimerPath();
			Directory.CreateDirectory(folder);
			string ini = Path.Combine(folder, "Schedule.ini");
			string wakeup = Properties.Resources.cUHddRecorder_wakeupWord;
			string before = "[Option]\r\nSound=1\r\n[Schedule]\r\nSchedule0=2026/12/01 06:00:00,2026/11/30 20:00:00,00127,,0,0,0,,,,,目覚まし\r\n"
				+ "Schedule1=2026/12/02 11:55:00,2026/11/30 20:00:00,00000,,0,0,0,,,,," + wakeup;
			Encoding shiftJis = Encoding.GetEncoding("Shift_JIS");
			File.WriteAllText(ini, before, shiftJis);

			// No window captioned BootTimerMainForm is open, so the file is expected to stay
			// exactly as written.
			Write(new cUBootTimer(5, false), Reserves());
			Assert.Equal(before, File.ReadAllText(ini, shiftJis));

			// A plain form with that caption is enough for the write to happen. Messages are
			// pumped for about 200 ms so the form is shown.
			using (Form bootTimer = new Form())
			{
				bootTimer.Text = "BootTimerMainForm";
				bootTimer.Show();
				for (int i = 0; i < 20; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
				Write(new cUBootTimer(5, false), Reserves());
			}
			string[] lines = File.ReadAllText(ini, shiftJis).Split(new[] { "\r\n" }, StringSplitOptions.None);
			Assert.Equal("[Option]", lines[0]);
			// An entry not ending in the wakeup word is kept unchanged. The old wakeup entry is
			// dropped, and new ones fill Schedule1 onward.
			Assert.Equal("Schedule0=2026/12/01 06:00:00,2026/11/30 20:00:00,00127,,0,0,0,,,,,目覚まし", lines[3]);
			// The fixed-day entry wakes at 12:10 for the 12:15 reservation.
			Assert.StartsWith("Schedule1=2026/12/24 12:10:00,", lines[4]);
			Assert.EndsWith(",00000,,0,0,0,,,,," + wakeup, lines[4]);
			Assert.EndsWith(",00127,,0,0,0,,,,," + wakeup, lines[5]);
			Assert.EndsWith(",00017,,0,0,0,,,,," + wakeup, lines[6]);
			// The seven lines are two option lines, the section header, the kept entry and three
			// new ones. Split leaves no empty last element, so the file has no trailing line
			// break.
			Assert.Equal(7, lines.Length);
		}

		[Fact]
		public void WrapperTasksKeepTheirPropertiesAndRefuseWrongNames()
		{
			V1TaskScheduler scheduler = new V1TaskScheduler();
			Task task = scheduler.CreateTask("テスト");
			task.ApplicationPath = "/usr/bin/true";
			task.Parameters = "-x";
			task.WorkingDirectory = m_state;
			task.Comment = "コメント";
			task.Creator = "作成者";
			task.Priority = System.Diagnostics.ProcessPriorityClass.High;
			task.MaxRunTime = TimeSpan.FromMinutes(90);
			task.IdleWait = new IdleWait(5, 30);
			task.OptionalData = new byte[] { 9, 8, 7 };
			task.Flags = TaskFlags.Hidden;
			// A null password is accepted with a non-empty account name, while an empty account
			// name is refused further down.
			task.SetAccount("user", null);
			task.Save();

			Task read = scheduler.GetTask("テスト");
			Assert.Equal(new object[] { "/usr/bin/true", "-x", m_state, "コメント", "作成者", "user" },
				new object[] { read.ApplicationPath, read.Parameters, read.WorkingDirectory, read.Comment, read.Creator, read.GetAccount() });
			Assert.Equal(System.Diagnostics.ProcessPriorityClass.High, read.Priority);
			Assert.Equal(TimeSpan.FromMinutes(90), read.MaxRunTime);
			Assert.Equal(30, read.IdleWait.DeadlineMinutes);
			Assert.Equal(new byte[] { 9, 8, 7 }, read.OptionalData);
			Assert.Equal(TaskFlags.Hidden, read.Flags);
			Assert.Equal(TaskStatus.NotScheduled, read.Status);
			Assert.False(read.HadRun());

			// A duplicate name throws IOException on create. A missing name throws
			// FileNotFoundException on get but only returns false on delete.
			Assert.Throws<IOException>(() => { scheduler.CreateTask("テスト"); });
			Assert.Throws<FileNotFoundException>(() => { scheduler.GetTask("ない"); });
			Assert.False(scheduler.DeleteTask("ない"));
			Assert.Throws<ArgumentNullException>(() => { scheduler.CreateTask(null); });
			Assert.Throws<ArgumentNullException>(() => read.Comment = null);
			Assert.Equal("accountName", Assert.Throws<ArgumentException>(() => read.SetAccount("", "パスワード")).ParamName);

			// 作業フォルダは決めたとおりに読む（決めていなければ空）
			Task bare = scheduler.CreateTask("作業フォルダなし");
			Assert.Equal("", bare.WorkingDirectory);
			bare.WorkingDirectory = "logs";
			Assert.Equal("logs", bare.WorkingDirectory);
			scheduler.DeleteTask("作業フォルダなし");
			Assert.True(scheduler.DeleteTask("テスト"));
			// After both deletions, no tasks remain in this test's state folder.
			Assert.Empty(scheduler.GetTaskNames());
		}

		[Fact]
		public void WrapperTriggersAreCopiesThatCanBeReplacedAndDeleted()
		{
			Task task = new V1TaskScheduler().CreateTask("トリガ");
			TaskTrigger daily = new TaskTrigger(new DateTime(2026, 12, 9, 6, 30, 0));
			daily.SetAsDaily(2);
			// An end date that was never set reads as DateTime.MinValue.
			Assert.Equal(DateTime.MinValue, daily.EndDate);
			TaskTrigger wide = new TaskTrigger(new DateTime(2026, 12, 9, 6, 30, 0));
			// An interval of 40000, above the Int16 maximum of 32767, survives the round trip for
			// both daily and weekly triggers.
			wide.SetAsDaily(40000);
			Assert.Equal(40000, wide.GetAsDaily().DaysInterval);
			wide.SetAsWeekly(40000, DaysOfWeek.Monday);
			Assert.Equal(40000, wide.GetAsWeekly().WeeksInterval);
			Assert.Equal(0, task.CreateTrigger(daily));
			// CreateTrigger stores a copy, so turning daily into once afterwards leaves the task's
			// trigger daily.
			daily.SetAsOnce();
			Assert.Equal(TriggerType.Daily, task.GetTrigger(0).TriggerType);

			TaskTrigger monthly = new TaskTrigger(new DateTime(2026, 12, 9, 6, 30, 0));
			monthly.SetAsMonthlyDate(Months.January | Months.December, new[] { 1, 15, 31 });
			TaskTrigger replaced = task.ReplaceTrigger(0, monthly);
			// ReplaceTrigger returns the trigger it replaced, still daily with interval 2.
			Assert.Equal(2, replaced.GetAsDaily().DaysInterval);
			Assert.Equal(new[] { 1, 15, 31 }, task.GetTrigger(0).GetAsMonthlyDate().GetDaysEnabled());

			TaskTrigger dayOfWeek = new TaskTrigger(new DateTime(2026, 12, 9, 6, 30, 0));
			dayOfWeek.SetAsMonthlyDayOfWeek(Months.December, WhichWeek.LastWeek, DaysOfWeek.Sunday);
			task.CreateTrigger(dayOfWeek);
			task.Save();
			Assert.Equal(2, task.TriggerCount);
			Assert.Equal(WhichWeek.LastWeek, task.GetTriggers()[1].GetAsMonthlyDayOfWeek().WhichWeek);
			Assert.NotEmpty(task.GetTriggerDescription(1));
			// Deleting index 0 shifts the monthly day-of-week trigger down to 0, so index 1
			// becomes out of range.
			task.DeleteTrigger(0);
			Assert.Equal(TriggerType.MonthlyDayOfWeek, task.GetTrigger(0).TriggerType);
			Assert.Throws<ArgumentOutOfRangeException>(() => task.GetTrigger(1));
			Assert.Throws<ArgumentNullException>(() => task.CreateTrigger(null));
		}

		[Fact]
		public void WrapperRunTimesFollowTheTriggers()
		{
			Task task = new V1TaskScheduler().CreateTask("予定");
			TaskTrigger weekly = new TaskTrigger(new DateTime(2026, 12, 9, 12, 0, 0));
			weekly.SetAsWeekly(DaysOfWeek.Monday | DaysOfWeek.Friday);
			task.CreateTrigger(weekly);
			TaskTrigger once = new TaskTrigger(new DateTime(2026, 12, 12, 8, 0, 0));
			once.SetAsOnce();
			task.CreateTrigger(once);
			TaskTrigger lastSunday = new TaskTrigger(new DateTime(2026, 12, 1, 7, 0, 0));
			lastSunday.SetAsMonthlyDayOfWeek(Months.December, WhichWeek.LastWeek, DaysOfWeek.Sunday);
			task.CreateTrigger(lastSunday);

			// Run times from all three triggers are merged in time order. The once trigger falls
			// between weekly runs, and the last-Sunday run lands between a Friday and a Monday.
			DateTime[] times = task.GetRunTimes(new DateTime(2026, 12, 9), new DateTime(2026, 12, 31));
			Assert.Equal(new[] {
				new DateTime(2026, 12, 11, 12, 0, 0), new DateTime(2026, 12, 12, 8, 0, 0), new DateTime(2026, 12, 14, 12, 0, 0),
				new DateTime(2026, 12, 18, 12, 0, 0), new DateTime(2026, 12, 21, 12, 0, 0), new DateTime(2026, 12, 25, 12, 0, 0),
				new DateTime(2026, 12, 27, 7, 0, 0), new DateTime(2026, 12, 28, 12, 0, 0) }, times);
			// The third argument caps how many run times are returned.
			Assert.Equal(2, task.GetRunTimes(new DateTime(2026, 12, 9), new DateTime(2026, 12, 31), 2).Length);
			// Asking for zero run times is out of range.
			Assert.Throws<ArgumentOutOfRangeException>(() => task.GetRunTimes(0));

			// 終わりのない予定は、どのトリガーからも早い順に
			DateTime tomorrow = DateTime.Today.AddDays(1);
			Task several = new V1TaskScheduler().CreateTask("いくつも");
			foreach (double hour in new[] { 6.5, 12, 21 })
			{
				TaskTrigger daily = new TaskTrigger(tomorrow.AddHours(hour));
				daily.SetAsDaily(1);
				several.CreateTrigger(daily);
			}
			// Daily triggers at 6:30, 12:00 and 21:00 give the first five runs at 6.5, 12, 21,
			// 30.5 and 36 hours after midnight tomorrow, taken in time order across triggers.
			Assert.Equal(new[] { 6.5, 12, 21, 30.5, 36 }.Select(h => tomorrow.AddHours(h)), several.GetRunTimes(5));
			TaskTrigger later = new TaskTrigger(tomorrow.AddDays(9));
			later.SetAsDaily(1);
			TaskTrigger soon = new TaskTrigger(tomorrow.AddHours(1));
			soon.SetAsOnce();
			Task two = new V1TaskScheduler().CreateTask("二つ");
			two.CreateTrigger(later);
			two.CreateTrigger(soon);
			// The next run comes from the soonest trigger, not from the one added first.
			Assert.Equal(tomorrow.AddHours(1), two.GetNextRunTime());

			// 繰り返しは継続時間のあいだ
			TaskTrigger repeated = new TaskTrigger(tomorrow.AddHours(9));
			repeated.SetAsDaily(1);
			repeated.TaskDuration = TimeSpan.FromHours(2);
			repeated.WatchInterval = TimeSpan.FromMinutes(30);
			Task repeating = new V1TaskScheduler().CreateTask("繰り返し");
			repeating.CreateTrigger(repeated);
			// Repeating every 30 minutes for 2 hours from 9:00 gives 9:00, 9:30, 10:00 and 10:30.
			// The 11:00 run at the end of the duration is not included.
			Assert.Equal(new[] { 9, 9.5, 10, 10.5 }.Select(h => tomorrow.AddHours(h)), repeating.GetRunTimes(tomorrow, tomorrow.AddHours(23)));

			DateTime next = task.GetNextRunTime();
			Assert.True(next > DateTime.Now);
			Assert.Equal(new DateTime(1, 1, 1), SystemTimeClass.MinValue.ToDateTime());
			// A task without triggers reports DateTime.MinValue as its next run.
			Assert.Equal(DateTime.MinValue, new V1TaskScheduler().CreateTask("予定なし").GetNextRunTime());
		}

		[Fact]
		public void SystemTimeWithDayZeroIsInvalid()
		{
			// SYSTEMTIME is eight 16-bit fields. Only year and month are set, so the day field at
			// offset 6 stays 0.
			byte[] raw = new byte[16];
			BitConverter.GetBytes((short)2026).CopyTo(raw, 0);
			BitConverter.GetBytes((short)12).CopyTo(raw, 2);
			// The buffer is pinned so its address stays fixed while PtrToStructure reads it, and
			// freed right after.
			GCHandle handle = GCHandle.Alloc(raw, GCHandleType.Pinned);
			SystemTimeClass time = (SystemTimeClass)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(SystemTimeClass));
			handle.Free();
			Assert.True(time.IsInvalid);
		}

		[Fact]
		public void StringWrittenWithoutCharSetIsReadBackAsAnsi()
		{
			using (CoTaskMem mem = new CoTaskMem(16))
			{
				// Three characters take 4 bytes, one byte each plus a terminating zero, and read
				// back unchanged with the same CharSet.
				Assert.Equal(4, mem.Write("abc", CharSet.None, 0));
				Assert.Equal("abc", mem.ReadString(CharSet.None, 0));
			}
		}
	}
}
