/*
 * Mirrors the timer list into the Task Scheduler through the TaskSchedulers wrapper.
 * WriteSchedules first deletes every task whose name begins with "MusicExtractor_", then creates
 * one task per enabled item, named with that prefix and a counter. Each task gets a one-time,
 * daily or weekly trigger starting the standby minutes before the item's start time, and runs this
 * executable with the "silent" argument. The counter rises only for enabled items, so names run 0,
 * 1, 2 with no gaps.
 */
using System;
using System.Collections.Generic;
using MusicExtractor.Properties;
using MusicExtractor.TaskSchedulers;

namespace MusicExtractor
{
	internal class cUTaskSchedulerV1 : ITimeScheduler
	{
		private List<cUTimerItem> m_timerItems = new List<cUTimerItem>();
		/// <summary>
		/// Minutes subtracted from each start time; the default 1 is always replaced by the
		/// constructor.
		/// </summary>
		private int m_standbyMinutes = 1;

		public cUTaskSchedulerV1(int minutes)
		{
			m_standbyMinutes = minutes;
		}

		#region ITimeScheduler メンバ

		void ITimeScheduler.AddTimer(cUTimerItem item)
		{
			m_timerItems.Add(item);
		}

		void ITimeScheduler.ClearTimers()
		{
			m_timerItems.Clear();
		}

		void ITimeScheduler.WriteSchedules()
		{
			TaskSchedulers.TaskScheduler TS = new TaskSchedulers.TaskScheduler();

			string[] TaskNames = TS.GetTaskNames();

			// Ordinal, case-sensitive prefix test; tasks with other names are left alone.
			foreach (string task in TaskNames)
			{
				if (task.Length >= "MusicExtractor_".Length)
				{
					if (task.Substring(0, "MusicExtractor_".Length) == "MusicExtractor_")
					{
						TS.DeleteTask(task);
					}
				}
			}

			int i = 0;

			foreach (cUTimerItem item in m_timerItems)
			{
				if (item.IsOn)
				{
					Task T = TS.CreateTask("MusicExtractor_" + i.ToString());

					if (item.IsFixday)
					{
						TaskTrigger TT = new TaskTrigger();

						// The trigger is configured after CreateTrigger and then passed to
						// ReplaceTrigger at the returned index TI.
						int TI = T.CreateTrigger(TT);

						DateTime StartsDt = item.FixDate + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

						TT.StartDateTime = StartsDt;

						TT.SetAsOnce();

						T.ReplaceTrigger(TI, TT);
					}
					else if (item.IsEveryday)
					{
						TaskTrigger TT = new TaskTrigger();

						int TI = T.CreateTrigger(TT);

						DateTime dayNow = DateTime.Now;
						// Daily start is today's date plus StartTime less the standby minutes;
						// StartTime 07:00 with 1 minute gives 06:59.
						DateTime StartsDt = new DateTime(dayNow.Year, dayNow.Month, dayNow.Day) + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

						TT.StartDateTime = StartsDt;

						TT.SetAsDaily();

						T.ReplaceTrigger(TI, TT);
					}
					else
					{
						TaskTrigger TT = new TaskTrigger();

						int TI = T.CreateTrigger(TT);

						DateTime dayNow = DateTime.Now;
						DateTime StartsDt = new DateTime(dayNow.Year, dayNow.Month, dayNow.Day) + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

						// Starts empty; an item with no weekday flag set passes DaysOfWeek.None to
						// SetAsWeekly.
						DaysOfWeek DoW = DaysOfWeek.None;

						if (item.IsSunday)
						{
							DoW = DoW | DaysOfWeek.Sunday;
						}

						if (item.IsMonday)
						{
							DoW = DoW | DaysOfWeek.Monday;
						}

						if (item.IsTuesday)
						{
							DoW = DoW | DaysOfWeek.Tuesday;
						}

						if (item.IsWednesday)
						{
							DoW = DoW | DaysOfWeek.Wednesday;
						}

						if (item.IsThursday)
						{
							DoW = DoW | DaysOfWeek.Thursday;
						}

						if (item.IsFriday)
						{
							DoW = DoW | DaysOfWeek.Friday;
						}

						if (item.IsSaturday)
						{
							DoW = DoW | DaysOfWeek.Saturday;
						}

						TT.SetAsWeekly(DoW);

						TT.StartDateTime = StartsDt;

						T.ReplaceTrigger(TI, TT);
					}

					// Runs under the current user name with a null password, only while that user
					// is logged on.
					T.SetAccount(System.Environment.UserName, null);
					T.Flags = TaskFlags.Interactive | TaskFlags.SystemRequired | TaskFlags.RunOnlyIfLoggedOn;
					T.ApplicationPath = System.Windows.Forms.Application.ExecutablePath;
					T.Parameters = "silent";
					T.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
					T.Comment = Resources.cUHddRecorder_startupWord;

					T.Save();

					// Incremented after Save, so the next enabled item gets the next number.
					i++;
				}
			}
		}

		#endregion //ITimeScheduler メンバ
	}
}
