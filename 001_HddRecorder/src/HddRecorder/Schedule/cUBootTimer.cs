/*
 * Gathers timer items in memory, then on WriteSchedules rewrites a Shift_JIS INI schedule file
 * read by a separate window found by its title, and posts that window a message. Existing Schedule
 * entries whose twelfth comma field equals the wakeup word resource are dropped. Each enabled item
 * is then appended as a new entry that starts the standby minutes before its start time. Every
 * Schedule key is renumbered from 0 before saving. Nothing is read or written if the folder, the
 * file or the window is missing. AddTimer and ClearTimers only edit the list, so fill it before
 * calling WriteSchedules.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using MusicExtractor.Properties;

namespace MusicExtractor
{
	internal class cUBootTimer : ITimeScheduler
	{
		/// <summary>
		/// Message id handed to PostMessage after the file is saved, with both parameters zero.
		/// </summary>
		private const UInt16 k_BT_MESSAGE_SCHEDULE_UPDATE = 0x465;
		private const string k_scheduleFile = "Schedule.ini";

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr FindWindow(string lpClassName, [MarshalAs(UnmanagedType.LPTStr)] string lpWindowName);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool PostMessage(IntPtr hWnd, uint Msg, UInt16 wParam, uint lParam);

		private List<cUTimerItem> m_timerItems = new List<cUTimerItem>();
		/// <summary>
		/// Minutes subtracted from every start time; the default 5 is always replaced by the
		/// constructor.
		/// </summary>
		private int m_standbyMinutes = 5;
		private bool m_execute = false;

		public cUBootTimer(int minutes, bool execute)
		{
			m_standbyMinutes = minutes;
			m_execute = execute;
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
			if (!Directory.Exists(cUPathUtility.GetBootTimerPath()))
			{
				return;
			}

			string scheduleFile = Path.Combine(cUPathUtility.GetBootTimerPath(), k_scheduleFile);
			if (!File.Exists(scheduleFile))
			{
				return;
			}

			// Looked up by window title only; when no such window exists the method returns before
			// the file is touched.
			IntPtr hWnd = FindWindow(null, "BootTimerMainForm");
			if (hWnd == IntPtr.Zero)
			{
				return;
			}

			// Stays true unless some line is exactly "[Schedule]"; it decides whether a section
			// header is added for new entries.
			bool isNoSchedule = true;
			List<string> readLines = new List<string>();
			List<string> writeLines = new List<string>();

			string[] lines;
			using (StreamReader reader = new StreamReader(scheduleFile, Encoding.GetEncoding("Shift_JIS")))
			{
				string iniElement = reader.ReadToEnd();
				// Splitting on CRLF with RemoveEmptyEntries drops blank lines, so the rewritten
				// file has none, and lines ending in LF alone stay joined.
				lines = iniElement.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

				foreach (string l in lines)
				{
					readLines.Add(l);

					if (l == "[Schedule]")
					{
						isNoSchedule = false;
					}
				}
			}

			foreach (string l in readLines)
			{
				int i = l.IndexOf("=");

				// Lines with no '=' or with '=' as their first character are copied unchanged.
				if (i > 0)
				{
					string key = l.Substring(0, i);

					// Prefix match, so keys such as "Schedule3" and any other name starting with
					// "Schedule" are treated as entries.
					if (key.Length >= "Schedule".Length && key.Substring(0, "Schedule".Length) == "Schedule")
					{
						string value = l.Substring(i + 1);

						string[] val = value.Split(',');

						// An entry with fewer than twelve comma fields throws here, which aborts
						// the method before anything is written.
						if (val[11] != Resources.cUHddRecorder_wakeupWord)
						{
							writeLines.Add(l);
						}
					}
					else
					{
						writeLines.Add(l);
					}
				}
				else
				{
					writeLines.Add(l);
				}
			}

			// New entries are always appended after every kept line, with the header added first
			// only when none was found.
			if (isNoSchedule && m_timerItems.Count > 0)
			{
				writeLines.Add("[Schedule]");
			}

			foreach (cUTimerItem item in m_timerItems)
			{
				if (item.IsOn)
				{
					DateTime Now = DateTime.Now;

					if (item.IsFixday)
					{
						// One-time entry: with StartTime 07:00 and 5 standby minutes, the written
						// time is 06:55 on FixDate.
						DateTime fixDate = item.FixDate + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

						// The key number is a placeholder; the renumbering pass below replaces it.
						string timerItem = "Schedule0=";
						timerItem += fixDate.ToString("yyyy/MM/dd HH:mm:ss") + ",";
						// The third field is 00000 for one-time entries, 00127 for daily ones (all
						// seven bits of the weekday mask below) and the mask itself for weekly
						// ones.
						timerItem += Now.ToString("yyyy/MM/dd HH:mm:ss") + ",00000,,0,0,0,,,,,";
						timerItem += Resources.cUHddRecorder_wakeupWord;

						writeLines.Add(timerItem);
					}
					else if (item.IsEveryday)
					{
						// Built from today's midnight, so the first time written can already lie
						// in the past.
						DateTime fixDate = new DateTime(Now.Year, Now.Month, Now.Day, 0, 0, 0) + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

						string timerItem = "Schedule0=";
						timerItem += fixDate.ToString("yyyy/MM/dd HH:mm:ss") + ",";
						timerItem += Now.ToString("yyyy/MM/dd HH:mm:ss") + ",00127,,0,0,0,,,,,";
						timerItem += Resources.cUHddRecorder_wakeupWord;

						writeLines.Add(timerItem);
					}
					else
					{
						// Weekday mask, Monday=1 up to Sunday=64; Monday, Wednesday and Friday
						// give 1+4+16=21, written "00021".
						int dayOfWeek = 0;

						if (item.IsMonday)
						{
							dayOfWeek += 1;
						}

						if (item.IsTuesday)
						{
							dayOfWeek += 2;
						}

						if (item.IsWednesday)
						{
							dayOfWeek += 4;
						}

						if (item.IsThursday)
						{
							dayOfWeek += 8;
						}

						if (item.IsFriday)
						{
							dayOfWeek += 16;
						}

						if (item.IsSaturday)
						{
							dayOfWeek += 32;
						}

						if (item.IsSunday)
						{
							dayOfWeek += 64;
						}

						DateTime fixDate = new DateTime(Now.Year, Now.Month, Now.Day, 0, 0, 0) + item.StartTime - new TimeSpan(0, m_standbyMinutes, 0);

						string timerItem = "Schedule0=";
						timerItem += fixDate.ToString("yyyy/MM/dd HH:mm:ss") + ",";
						timerItem += Now.ToString("yyyy/MM/dd HH:mm:ss") + ",";
						timerItem += dayOfWeek.ToString("00000") + ",,0,0,0,,,,,";
						timerItem += Resources.cUHddRecorder_wakeupWord;

						writeLines.Add(timerItem);
					}
				}
			}

			// Numbers every Schedule key in file order from 0, so kept Schedule2 and Schedule5
			// plus one new entry become Schedule0, Schedule1 and Schedule2.
			int renumbering = 0;
			for (int i = 0; i < writeLines.Count; i++)
			{
				int assignIndex = writeLines[i].IndexOf("=");
				if (assignIndex > 0)
				{
					string key = writeLines[i].Substring(0, assignIndex);

					if (key.Length >= "Schedule".Length && key.Substring(0, "Schedule".Length) == "Schedule")
					{
						writeLines[i] = "Schedule" + renumbering.ToString() + "=" + writeLines[i].Substring(assignIndex + 1);
						renumbering++;
					}
				}
			}

			// Overwrites the whole file in Shift_JIS, lines joined by CRLF with no trailing line
			// break.
			using (StreamWriter writer = new StreamWriter(scheduleFile, false, Encoding.GetEncoding("Shift_JIS")))
			{
				string[] lineString = writeLines.ToArray();

				string writeString = string.Join("\r\n", lineString);

				writer.Write(writeString);
			}

			// PostMessage returns without waiting, and its result is not checked.
			PostMessage(hWnd, k_BT_MESSAGE_SCHEDULE_UPDATE, 0, 0);
		}

		#endregion //ITimeScheduler メンバ
	}
}
