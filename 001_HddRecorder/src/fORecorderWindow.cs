/*
 * Hosts the main recording window and saves the user's settings to an INI file. The constructor
 * wires the recorder's level, status and shutdown events and loads the settings, which also
 * rebuilds the timer reserves. It then fills the device list and refreshes every view through
 * m_updater. Each view refresh method rebuilds one control from the recorder's state, and the
 * handlers queue only the refreshes their change affects. ReadSettings and WriteSettings share one
 * key layout: recorder and per-device sections, editor properties and dictionary pairs. Timer
 * items are copied through the reflection helpers ReadProperties and WriteProperties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LevelMeterSample;

namespace MusicExtractor
{
	/// <summary>
	/// 録音のメインウインドウ
	/// </summary>
	partial class fORecorderWindow : Form
	{
		#region 定数宣言

		/// <summary>
		/// Only the file name; SettingPath puts it in a folder under the user's application data.
		/// </summary>
		private const string k_settingFile = "MusicExtractor.ini";
		private const string k_sectionRecorder = "recorder";
		private const string k_sectionEditors = "editors";
		private const string k_sectionDictionary = "dictionary";
		private const string k_sectionTimer = "timer";
		/// <summary>
		/// Used as a prefix with the device name appended, giving one section per device, e.g.
		/// "device:" + "Line In".
		/// </summary>
		private const string k_sectionDevice = "device:";

		#endregion

		#region メンバー変数

		private LFormUpdater m_updater = new LFormUpdater();

		private cUHddRecorder m_recorder;
		private cOEditors m_editors;

		#endregion

		public fORecorderWindow(cUHddRecorder recorder, cOEditors editors)
		{
			InitializeComponent();

			// Registers each view refresh with the updater; AddUpdateInfo further down queues the
			// ones to run, and UpdateView runs them.
			m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateDeviceComboBox));
			m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateFolderLabel));
			m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateAvailableLabel));
			m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateHistoryListView));
			m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateTimerListView));

			m_recorder = recorder;
			m_editors = editors;
			m_recorder.LevelUpdate += new LevelUpdateEventHandler(m_recorder_LevelUpdate);
			m_recorder.RecordStatus += new RecordStatusEventHandler(m_recorder_RecordStatus);
			m_recorder.Shutdown += new ShutdownEventHandler(m_recorder_Shutdown);

			// Settings are read before the device list is filled and before the timer coordinator
			// is updated, because ReadSettings replaces TimerReserves and may change the default
			// device. It reads recorder.DetectableDevices, so the recorder must have found its
			// devices already.
			ReadSettings(m_recorder, m_editors, SettingPath);
			m_recorder.UpdateTimerCoordinator();

			// SelectedIndexChanged ignores changes while Supress is true, so filling the list does
			// not write DefaultDeviceName back to the recorder.
			m_updater.Supress = true;
			foreach (cUDevice device in m_recorder.DetectableDevices.Values)
			{
				ctlDeviceComboBox.Items.Add(device.Name);
			}
			m_updater.Supress = false;

			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDeviceComboBox));
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFolderLabel));
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAvailableLabel));
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateHistoryListView));
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateTimerListView));
			m_updater.UpdateView();
		}

		/// <summary>
		/// 利用者が決めたことを保存するファイル
		/// </summary>
		internal static string SettingPath
		{
			get
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MusicExtractor");
				// CreateDirectory does nothing if the folder exists, so every read of this
				// property also ensures the folder is there before the file is opened or written.
				Directory.CreateDirectory(folder);
				return Path.Combine(folder, k_settingFile);
			}
		}

		#region 画面の更新

		private void UpdateDeviceComboBox()
		{
			ctlDeviceComboBox.Text = m_recorder.DefaultDeviceName;
		}

		private void UpdateFolderLabel()
		{
			ctlFolderLabel.Text = Properties.Resources.fORecorderWindow_folderLabel.Replace("@1", m_recorder.DefaultRecordFolder);
		}

		private void UpdateAvailableLabel()
		{
			TimeSpan available = m_recorder.GetDefalutAvailableTime();
			// Hours come from TotalHours, so they can exceed 24, while minutes are the 0–59
			// component. For 1 day 2 h 5 min this gives "26" and "5".
			ctlAvailableLabel.Text = Properties.Resources.fORecorderWindow_availableLabel.Replace("@1", ((int)available.TotalHours).ToString()).Replace("@2", available.Minutes.ToString());
		}

		private void UpdateHistoryListView()
		{
			ctlHistoryListView.BeginUpdate();
			ctlHistoryListView.Items.Clear();
			foreach (cUHistoryItem item in m_recorder.RecordHistories)
			{
				ListViewItem row = new ListViewItem(new string[] { item.FileName, item.StartTime.ToString("yyyy/MM/dd HH:mm:ss"),
					item.IsRecording ? Properties.Resources.fORecorderWindow_recording : item.StopTime.ToString("yyyy/MM/dd HH:mm:ss"), item.DeviceName, item.FolderName });
				// The Tag keeps the history item so the double-click handler can rebuild its path.
				row.Tag = item;
				ctlHistoryListView.Items.Add(row);
			}
			ctlHistoryListView.EndUpdate();
		}

		private void UpdateTimerListView()
		{
			ctlTimerListView.BeginUpdate();
			ctlTimerListView.Items.Clear();
			foreach (cUTimerItem item in m_recorder.TimerReserves)
			{
				// The "hh" format shows only the 0–23 hour component of a TimeSpan and drops whole
				// days. A stop time of 1.00:00, one hour after a 23:00 start, is shown as "00:00".
				ListViewItem row = new ListViewItem(new string[] { item.IsOn ? Properties.Resources.fORecorderWindow_timerOn : "", item.FileName, DaysText(item),
					item.StartTime.ToString(@"hh\:mm"), item.StopTime.ToString(@"hh\:mm"), item.DeviceName });
				row.Tag = item;
				ctlTimerListView.Items.Add(row);
			}
			ctlTimerListView.EndUpdate();
		}

		/// <summary>
		/// A fixed date wins over every day, and every day wins over single weekdays. Otherwise the
		/// names of the set days are joined with no separator, Sunday first. The day-name resource
		/// must hold at least seven comma-separated names, and if no day is set the result is
		/// empty.
		/// </summary>
		private static string DaysText(cUTimerItem item)
		{
			if (item.IsFixday)
			{
				return item.FixDate.ToString("yyyy/MM/dd");
			}
			if (item.IsEveryday)
			{
				return Properties.Resources.fORecorderWindow_everyday;
			}
			string days = "";
			string[] names = Properties.Resources.fORecorderWindow_dayNames.Split(',');
			bool[] on = { item.IsSunday, item.IsMonday, item.IsTuesday, item.IsWednesday, item.IsThursday, item.IsFriday, item.IsSaturday };
			for (int i = 0; i < on.Length; i++)
			{
				days += on[i] ? names[i] : "";
			}
			return days;
		}

		/// <summary>
		/// Both monitors follow the device shown in the combo box. An unchecked box passes an empty
		/// string, the same value OnFormClosing assigns when it turns the monitors off.
		/// </summary>
		private void ApplyMonitors()
		{
			string device = ctlDeviceComboBox.Text;
			m_recorder.MonitorName = ctlLevelMonitorCheckBox.Checked ? device : string.Empty;
			m_recorder.MonitorPlay = ctlSoundMonitorCheckBox.Checked ? device : string.Empty;
		}

		#endregion

		#region イベントハンドラ

		private void m_recorder_LevelUpdate(object sender, LevelUpdateEventArgs e)
		{
			// Index 0 drives the left meter and index 1 the right, so Gain needs at least two
			// entries.
			ctlLeftLevelMeter.Level = e.Gain[0];
			ctlRightLevelMeter.Level = e.Gain[1];
		}

		private void m_recorder_RecordStatus(object sender, RecordStatusEventArgs e)
		{
			// A change in recording status can alter free space, history rows and timer rows, so
			// all three are refreshed together.
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAvailableLabel));
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateHistoryListView));
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateTimerListView));
			m_updater.UpdateView();
		}

		/// <summary>
		/// 予約録音が終わったあと、オプションのとおりにシステムを休ませる
		/// </summary>
		private void m_recorder_Shutdown(object sender, DateTimeEventArgs e)
		{
			cUEditorsProperty.Shutdown shutdownType = m_editors.EditorsProperty.ShutdownType;
			if (shutdownType == cUEditorsProperty.Shutdown.None)
			{
				return;
			}
			// The task schedule is set up and the settings are saved before the power change, so
			// both are done before the machine shuts down or sleeps.
			m_recorder.SetupTaskSchadule(shutdownType);
			WriteSettings(m_recorder, m_editors, SettingPath);
			switch (shutdownType)
			{
				case cUEditorsProperty.Shutdown.Shutdown:
					// Asks Windows to shut down after 60 seconds.
					Process.Start(new ProcessStartInfo("shutdown.exe", "/s /t 60") { UseShellExecute = false });
					break;
				case cUEditorsProperty.Shutdown.BootTimer:
					// BootTimer hibernates, and every other non-None choice falls to the default
					// case and suspends. The last argument false leaves wake events enabled.
					Application.SetSuspendState(PowerState.Hibernate, false, false);
					break;
				default:
					Application.SetSuspendState(PowerState.Suspend, false, false);
					break;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The base call runs first so other FormClosing handlers can cancel. The cleanup below
			// runs only when the close really goes ahead.
			base.OnFormClosing(e);
			if (!e.Cancel)
			{
				// The loop runs over a copy, so it does not depend on Editors staying the same
				// while editors close.
				foreach (fUEditorWindow editor in m_editors.Editors.ToArray())
				{
					editor.Close();
				}
				m_recorder.MonitorName = string.Empty;
				m_recorder.MonitorPlay = string.Empty;
				// Null is passed here as well as from the Stop button.
				m_recorder.StopRecordUser(null);
				m_recorder.ApplyInputPin(true);
				m_recorder.SetupTaskSchadule(m_editors.EditorsProperty.ShutdownType);
				// Settings are written last, after recording has stopped and the schedule is set
				// up.
				WriteSettings(m_recorder, m_editors, SettingPath);
			}
		}

		private void ctlDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_updater.Supress)
			{
				m_recorder.DefaultDeviceName = ctlDeviceComboBox.Text;
				ApplyMonitors();
				m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAvailableLabel));
				m_updater.UpdateView();
			}
		}

		private void ctlMonitorCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ApplyMonitors();
		}

		private void ctlRecordButton_Click(object sender, EventArgs e)
		{
			// Recording starts only when the shown text is a detected device name. The delay is
			// the up-down value in minutes.
			if (m_recorder.DetectableDevices.ContainsKey(ctlDeviceComboBox.Text))
			{
				m_recorder.StartRecordUser(ctlDeviceComboBox.Text, TimeSpan.FromMinutes((double)ctlDelayUpDown.Value));
			}
		}

		private void ctlStopButton_Click(object sender, EventArgs e)
		{
			m_recorder.StopRecordUser(null);
		}

		private void ctlDelayButton_Click(object sender, EventArgs e)
		{
			m_recorder.SetRecordDelay(null, TimeSpan.FromMinutes((double)ctlDelayUpDown.Value));
		}

		private void ctlHistoryListView_DoubleClick(object sender, EventArgs e)
		{
			if (ctlHistoryListView.SelectedItems.Count > 0)
			{
				cUHistoryItem item = (cUHistoryItem)ctlHistoryListView.SelectedItems[0].Tag;
				// The file path is rebuilt from the history item's folder and file name stored in
				// the row Tag.
				m_editors.ExecuteOpenEditor(Path.Combine(item.FolderName, item.FileName));
			}
		}

		private void ctlOpenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The open dialog is shared with the add-history command, so each handler sets
			// Multiselect itself.
			cptOpenFileDialog.Multiselect = false;
			if (cptOpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				m_editors.ExecuteOpenEditor(cptOpenFileDialog.FileName);
			}
		}

		private void ctlAddHistoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			cptOpenFileDialog.Multiselect = true;
			if (cptOpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				m_recorder.AddHistoriesByUser(cptOpenFileDialog.FileNames);
				m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateHistoryListView));
				m_updater.UpdateView();
			}
		}

		private void ctlFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The browser starts at the current record folder.
			cptFolderBrowserDialog.SelectedPath = m_recorder.DefaultRecordFolder;
			if (cptFolderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				m_recorder.DefaultRecordFolder = cptFolderBrowserDialog.SelectedPath;
				m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFolderLabel));
				m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAvailableLabel));
				m_updater.UpdateView();
			}
		}

		private void ctlExitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void ctlDeviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (fUDeviceSetupDialog dialog = new fUDeviceSetupDialog(m_recorder))
			{
				dialog.ShowDialog(this);
			}
			// The device and free-time views are refreshed and the monitors reapplied whatever the
			// dialog result, since the dialog gets the recorder and may have changed it.
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDeviceComboBox));
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAvailableLabel));
			m_updater.UpdateView();
			ApplyMonitors();
		}

		private void ctlOptionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_editors.ExecuteShowOptionDialog();
		}

		private void ctlAboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (fUAboutDialog dialog = new fUAboutDialog())
			{
				dialog.ShowDialog(this);
			}
		}

		private void ctlTimerAddButton_Click(object sender, EventArgs e)
		{
			cUTimerItem item = new cUTimerItem();
			item.IsOn = true;
			item.FileName = Properties.Resources.Application_Name;
			item.IsEveryday = true;
			item.FixDate = DateTime.Today;
			// The new item starts at the next full hour and lasts one hour. At 22:40 the start is
			// 23:00 and the stop is 1.00:00; at 23:xx the modulo wraps the start to 00:00.
			item.StartTime = TimeSpan.FromHours((DateTime.Now.Hour + 1) % 24);
			item.StopTime = item.StartTime + new TimeSpan(1, 0, 0);
			item.IsDefaultFolder = true;
			item.FolderName = m_recorder.DefaultRecordFolder;
			item.DeviceName = m_recorder.DefaultDeviceName;
			if (ShowTimerDialog(item))
			{
				m_recorder.TimerReserves.Add(item);
				m_recorder.UpdateTimerCoordinator();
				m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateTimerListView));
				m_updater.UpdateView();
			}
		}

		private void ctlTimerEditButton_Click(object sender, EventArgs e)
		{
			// The dialog gets the item from the row's Tag itself and no new item is added, so any
			// edit is what the dialog wrote into that object.
			if (ctlTimerListView.SelectedItems.Count > 0 && ShowTimerDialog((cUTimerItem)ctlTimerListView.SelectedItems[0].Tag))
			{
				m_recorder.UpdateTimerCoordinator();
				m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateTimerListView));
				m_updater.UpdateView();
			}
		}

		private void ctlTimerDeleteButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem row in ctlTimerListView.SelectedItems)
			{
				m_recorder.TimerReserves.Remove((cUTimerItem)row.Tag);
			}
			// The coordinator is updated even when no row was selected.
			m_recorder.UpdateTimerCoordinator();
			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateTimerListView));
			m_updater.UpdateView();
		}

		private bool ShowTimerDialog(cUTimerItem item)
		{
			using (fUTimerReserveDialog dialog = new fUTimerReserveDialog(m_recorder, item))
			{
				return dialog.ShowDialog(this) == DialogResult.OK;
			}
		}

		#endregion

		#region 設定の保存

		/// <summary>
		/// 予約録音、編集プロパティ、辞書、録音フォルダとデバイスを読み込む
		/// </summary>
		internal static void ReadSettings(cUHddRecorder recorder, cOEditors editors, string path)
		{
			// Every value read from the file is checked against what the recorder can use now;
			// missing or unknown values leave the current ones in place.
			LInifileReader reader = new LInifileReader(path);
			reader.Read();
			string folder = reader.GetParam(k_sectionRecorder, "defaultfolder");
			if (folder != null && Directory.Exists(folder))
			{
				recorder.DefaultRecordFolder = folder;
			}
			string device = reader.GetParam(k_sectionRecorder, "defaultdevice");
			if (device != null && recorder.DetectableDevices.ContainsKey(device))
			{
				recorder.DefaultDeviceName = device;
			}
			// デバイスの設定は、いまも選べるものだけ戻す
			foreach (cUDevice item in recorder.DetectableDevices.Values)
			{
				string quality = reader.GetParam(k_sectionDevice + item.Name, "quality");
				string codec = reader.GetParam(k_sectionDevice + item.Name, "codec");
				string pin = reader.GetParam(k_sectionDevice + item.Name, "inputpin");
				item.CurrentQuality = quality != null && item.Qualities.ContainsKey(quality) ? quality : item.CurrentQuality;
				item.CurrentCodec = codec != null && recorder.DetectableCodecs.ContainsKey(codec) ? codec : item.CurrentCodec;
				item.CurrentInputPin = pin != null && item.InputPins.ContainsKey(pin) ? pin : item.CurrentInputPin;
			}
			// Input pins are applied after the per-device values are restored.
			recorder.ApplyInputPin(false);
			ReadProperties(reader, k_sectionEditors, editors.EditorsProperty);
			int count;
			// If the count is missing or not a number, TryParse leaves count at 0 and no
			// dictionary entries are added. Entries are added to the ones already present, not put
			// in their place.
			int.TryParse(reader.GetParam(k_sectionDictionary, "count"), out count);
			for (int i = 0; i < count; i++)
			{
				editors.ExecuteAddDictionary(reader.GetParam(k_sectionDictionary, "title" + i.ToString()), reader.GetParam(k_sectionDictionary, "vocal" + i.ToString()));
			}
			int.TryParse(reader.GetParam(k_sectionTimer, "count"), out count);
			// Saved timers replace the current list. Each item has its own section: timer0, timer1
			// and so on.
			recorder.TimerReserves.Clear();
			for (int i = 0; i < count; i++)
			{
				cUTimerItem item = new cUTimerItem();
				ReadProperties(reader, k_sectionTimer + i.ToString(), item);
				recorder.TimerReserves.Add(item);
			}
		}

		internal static void WriteSettings(cUHddRecorder recorder, cOEditors editors, string path)
		{
			LInifileWriter writer = new LInifileWriter(path);
			writer.AddParam(k_sectionRecorder, "defaultfolder", recorder.DefaultRecordFolder);
			writer.AddParam(k_sectionRecorder, "defaultdevice", recorder.DefaultDeviceName);
			foreach (cUDevice item in recorder.DetectableDevices.Values)
			{
				writer.AddParam(k_sectionDevice + item.Name, "quality", item.CurrentQuality);
				writer.AddParam(k_sectionDevice + item.Name, "codec", item.CurrentCodec);
				writer.AddParam(k_sectionDevice + item.Name, "inputpin", item.CurrentInputPin);
			}
			WriteProperties(writer, k_sectionEditors, editors.EditorsProperty);
			writer.AddParam(k_sectionDictionary, "count", editors.Dictionary.Count.ToString());
			for (int i = 0; i < editors.Dictionary.Count; i++)
			{
				// Index 0 of each dictionary pair is written as the title and index 1 as the
				// vocal, matching the order in which ReadSettings passes them to
				// ExecuteAddDictionary.
				writer.AddParam(k_sectionDictionary, "title" + i.ToString(), editors.Dictionary[i][0]);
				writer.AddParam(k_sectionDictionary, "vocal" + i.ToString(), editors.Dictionary[i][1]);
			}
			writer.AddParam(k_sectionTimer, "count", recorder.TimerReserves.Count.ToString());
			for (int i = 0; i < recorder.TimerReserves.Count; i++)
			{
				WriteProperties(writer, k_sectionTimer + i.ToString(), recorder.TimerReserves[i]);
			}
			// Nothing reaches the file until this call, after every key has been added.
			writer.Write();
		}

		/// <summary>
		/// Public properties of the target are filled by name from one section. Read-only
		/// properties are skipped, and a missing key leaves the property as it is.
		/// </summary>
		private static void ReadProperties(LInifileReader reader, string section, object target)
		{
			foreach (PropertyInfo property in target.GetType().GetProperties())
			{
				if (!property.CanWrite)
				{
					continue;
				}
				if (property.PropertyType == typeof(byte[]))
				{
					// A byte array is read only when its "-size" key exists, the key AddBytes in
					// WriteProperties is paired with here.
					if (reader.GetParam(section, property.Name + "-size") != null)
					{
						property.SetValue(target, reader.GetBytes(section, property.Name), null);
					}
					continue;
				}
				string text = reader.GetParam(section, property.Name);
				if (text == null)
				{
					continue;
				}
				Type type = property.PropertyType;
				// Enums are parsed by name, TimeSpan with the invariant culture (e.g. "01:30:00"),
				// DateTime in round-trip form, and every other type through ChangeType. Text that
				// doesn't parse throws, which stops the whole read.
				object value = type.IsEnum ? Enum.Parse(type, text)
					: type == typeof(TimeSpan) ? TimeSpan.Parse(text, CultureInfo.InvariantCulture)
					: type == typeof(DateTime) ? DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
					: Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
				property.SetValue(target, value, null);
			}
		}

		private static void WriteProperties(LInifileWriter writer, string section, object source)
		{
			foreach (PropertyInfo property in source.GetType().GetProperties())
			{
				// IsRecording is never saved, so a reloaded item doesn't come back marked as
				// recording.
				if (!property.CanWrite || property.Name == "IsRecording")
				{
					continue;
				}
				object value = property.GetValue(source, null);
				if (property.PropertyType == typeof(byte[]))
				{
					writer.AddBytes(section, property.Name, (byte[])value);
				}
				else
				{
					// DateTime uses the "o" round-trip format that ReadProperties parses with
					// RoundtripKind, and other values use the invariant culture so the file reads
					// the same under any locale.
					writer.AddParam(section, property.Name, value is DateTime ? ((DateTime)value).ToString("o") : Convert.ToString(value, CultureInfo.InvariantCulture));
				}
			}
		}

		#endregion
	}
}
