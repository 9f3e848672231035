/*
 * Mirrors the timer list into the Task Scheduler 2.0 COM API. WriteSchedules connects to the local
 * service, finds the root subfolder "MusicExtractor" or creates it with a fixed security
 * descriptor, and deletes every task in it. It then registers one task per enabled item, with a
 * time, daily or weekly trigger starting the standby minutes before the item's start time and an
 * exec action running this executable with "silent". Any exception stops the run and is shown in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MusicExtractor.Properties;
using System.Windows.Forms;
using TaskScheduler;

namespace MusicExtractor
{
	internal class cUTaskSchedulerV2 : ITimeScheduler
	{
		private List<cUTimerItem> m_timerItems = new List<cUTimerItem>();
		private TaskSchedulerClass m_taskScheduler = new TaskSchedulerClass();
		private int m_standbyMinutes = 1;
		private string m_userName = string.Empty;
		private string m_password = string.Empty;

		public cUTaskSchedulerV2(int minutes, string userName, string password)
		{
			m_standbyMinutes = minutes;
			m_userName = userName;
			m_password = password;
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
			try
			{
				ITaskService s = new TaskScheduler.TaskSchedulerClass();

				// Null arguments connect to the local computer as the current user.
				s.Connect(null, null, null, null);

				ITaskFolder F = null;
				ITaskFolder RF = s.GetFolder("\\");

				ITaskFolderCollection FolderS = RF.GetFolders(0);
				foreach (ITaskFolder folder in FolderS)
				{
					// Exact, case-sensitive name match against the root's direct subfolders.
					if (folder.Name == "MusicExtractor")
					{
						F = folder;
						break;
					}
				}

				if (F == null)
				{
					F = RF.CreateFolder("MusicExtractor", "D:(A;;FA;;;BA)(A;;FA;;;SY)");
				}

				IRegisteredTaskCollection TaskS = F.GetTasks(0);
				foreach (IRegisteredTask task in TaskS)
				{
					F.DeleteTask(task.Name, 0);
				}

				int i = 0;

				foreach (cUTimerItem item in m_timerItems)
				{
					if (item.IsOn)
					{
						ITaskDefinition tD = s.NewTask(0);

						ITriggerCollection tC = tD.Triggers;

						TimeZone CurTimeZone = TimeZone.CurrentTimeZone;

						// Turns the UTC offset into an ISO suffix: 09:00:00 becomes "+09:00", and
						// -05:00:00 keeps its sign and becomes "-05:00".
						TimeSpan offset = CurTimeZone.GetUtcOffset(DateTime.Now);
						string offsetStr = offset.ToString();
						if (offsetStr.Substring(0, 1) == "-")
						{
							offsetStr = offsetStr.Substring(0, 6);
						}
						else
						{
							offsetStr = "+" + offsetStr.Substring(0, 5);
						}

						if (item.IsFixday)
						{
							ITimeTrigger tT = (ITimeTrigger)tC.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME);

							tT.Enabled = true;

							DateTime StartsDt = item.FixDate + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

							// Only this one-time boundary gets no offset suffix, unlike the daily
							// and weekly ones.
							tT.StartBoundary = StartsDt.ToString("yyyy-MM-ddTHH:mm:ss");
						}
						else if (item.IsEveryday)
						{
							IDailyTrigger dT = (IDailyTrigger)tC.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY);

							dT.Enabled = true;

							DateTime dayNow = DateTime.Now;
							DateTime StartsDt = new DateTime(dayNow.Year, dayNow.Month, dayNow.Day) + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

							dT.StartBoundary = StartsDt.ToString("yyyy-MM-ddTHH:mm:ss") + offsetStr;
						}
						else
						{
							IWeeklyTrigger wT = (IWeeklyTrigger)tC.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY);

							wT.Enabled = true;

							DateTime dayNow = DateTime.Now;
							DateTime StartsDt = new DateTime(dayNow.Year, dayNow.Month, dayNow.Day) + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

							wT.StartBoundary = StartsDt.ToString("yyyy-MM-ddTHH:mm:ss") + offsetStr;

							// Weekday mask here starts at Sunday=1 up to Saturday=64; Monday,
							// Wednesday and Friday give 2+8+32=42.
							short DoW = 0;

							if (item.IsSunday)
							{
								DoW += 1;
							}

							if (item.IsMonday)
							{
								DoW += 2;
							}

							if (item.IsTuesday)
							{
								DoW += 4;
							}

							if (item.IsWednesday)
							{
								DoW += 8;
							}

							if (item.IsThursday)
							{
								DoW += 16;
							}

							if (item.IsFriday)
							{
								DoW += 32;
							}

							if (item.IsSaturday)
							{
								DoW += 64;
							}

							wT.DaysOfWeek = DoW;
						}

						ITaskSettings tS = tD.Settings;

						// Lets the task wake the computer and keeps it from being blocked or
						// stopped by battery power.
						tS.WakeToRun = true;
						tS.DisallowStartIfOnBatteries = false;
						tS.StopIfGoingOnBatteries = false;

						IActionCollection aC = tD.Actions;

						IExecAction eA = (IExecAction)aC.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC);

						eA.Path = System.Windows.Forms.Application.ExecutablePath;
						eA.Arguments = "silent";
						eA.WorkingDirectory = System.Windows.Forms.Application.StartupPath;

						// Counter plus item file name, for example "0_" followed by the name; the
						// counter rises only for enabled items.
						string taskName = i.ToString() + "_" + item.FileName;

						// TASK_CREATE is used because the folder was emptied above; the
						// interactive token runs the task only in the logged-on user's session.
						F.RegisterTaskDefinition(taskName, tD, (int)_TASK_CREATION.TASK_CREATE, null, null, _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN, null);

						i++;
					}
				}
			}
			catch (Exception e)
			{
				// Tasks registered before the failure stay in the folder.
				MessageBox.Show(e.Message, Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		#endregion //ITimeScheduler メンバ
	}
}
