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
	class fORecorderWindow : Form
	{
		#region 定数宣言

		private const string k_settingFile = "MusicExtractor.ini";
		private const string k_sectionRecorder = "recorder";
		private const string k_sectionEditors = "editors";
		private const string k_sectionDictionary = "dictionary";
		private const string k_sectionTimer = "timer";

		#endregion

		#region メンバー変数

		private cUHddRecorder m_recorder;
		private cOEditors m_editors;
		private bool m_supress;

		private System.Windows.Forms.MenuStrip cptMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem ctlFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlOpenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlAddHistoryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlExitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlOptionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlAboutToolStripMenuItem;
		private System.Windows.Forms.ComboBox ctlDeviceComboBox;
		private uCLevelMeter ctlLeftLevelMeter;
		private uCLevelMeter ctlRightLevelMeter;
		private System.Windows.Forms.CheckBox ctlLevelMonitorCheckBox;
		private System.Windows.Forms.CheckBox ctlSoundMonitorCheckBox;
		private System.Windows.Forms.Button ctlRecordButton;
		private System.Windows.Forms.Button ctlStopButton;
		private System.Windows.Forms.NumericUpDown ctlDelayUpDown;
		private System.Windows.Forms.Button ctlDelayButton;
		private System.Windows.Forms.Label ctlFolderLabel;
		private System.Windows.Forms.Label ctlAvailableLabel;
		private System.Windows.Forms.ListView ctlHistoryListView;
		private System.Windows.Forms.ListView ctlTimerListView;
		private System.Windows.Forms.Button ctlTimerAddButton;
		private System.Windows.Forms.Button ctlTimerEditButton;
		private System.Windows.Forms.Button ctlTimerDeleteButton;
		private System.Windows.Forms.OpenFileDialog cptOpenFileDialog;
		private System.Windows.Forms.FolderBrowserDialog cptFolderBrowserDialog;

		#endregion

		public fORecorderWindow(cUHddRecorder recorder, cOEditors editors)
		{
			InitializeComponent();
			m_recorder = recorder;
			m_editors = editors;
			m_recorder.LevelUpdate += new LevelUpdateEventHandler(m_recorder_LevelUpdate);
			m_recorder.RecordStatus += new RecordStatusEventHandler(m_recorder_RecordStatus);
			m_recorder.Shutdown += new ShutdownEventHandler(m_recorder_Shutdown);

			ReadSettings(m_recorder, m_editors, SettingPath);
			m_recorder.UpdateTimerCoordinator();

			m_supress = true;
			foreach (cUDevice device in m_recorder.DetectableDevices.Values)
			{
				ctlDeviceComboBox.Items.Add(device.Name);
			}
			ctlDeviceComboBox.Text = m_recorder.DefaultDeviceName;
			m_supress = false;
			UpdateView();
		}

		/// <summary>
		/// 利用者が決めたことを保存するファイル
		/// </summary>
		internal static string SettingPath
		{
			get
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MusicExtractor");
				Directory.CreateDirectory(folder);
				return Path.Combine(folder, k_settingFile);
			}
		}

		#region 画面の更新

		private void UpdateView()
		{
			ctlFolderLabel.Text = "録音フォルダ: " + m_recorder.DefaultRecordFolder;
			TimeSpan available = m_recorder.GetDefalutAvailableTime();
			ctlAvailableLabel.Text = "録音できる時間の目安: " + ((int)available.TotalHours).ToString() + "時間" + available.Minutes.ToString() + "分";

			ctlHistoryListView.BeginUpdate();
			ctlHistoryListView.Items.Clear();
			foreach (cUHistoryItem item in m_recorder.RecordHistories)
			{
				ListViewItem row = new ListViewItem(new string[] { item.FileName, item.StartTime.ToString("yyyy/MM/dd HH:mm:ss"),
					item.IsRecording ? "録音中" : item.StopTime.ToString("yyyy/MM/dd HH:mm:ss"), item.DeviceName, item.FolderName });
				row.Tag = item;
				ctlHistoryListView.Items.Add(row);
			}
			ctlHistoryListView.EndUpdate();

			ctlTimerListView.BeginUpdate();
			ctlTimerListView.Items.Clear();
			foreach (cUTimerItem item in m_recorder.TimerReserves)
			{
				ListViewItem row = new ListViewItem(new string[] { item.IsOn ? "○" : "", item.FileName, DaysText(item),
					item.StartTime.ToString(@"hh\:mm"), item.StopTime.ToString(@"hh\:mm"), item.DeviceName });
				row.Tag = item;
				ctlTimerListView.Items.Add(row);
			}
			ctlTimerListView.EndUpdate();
		}

		private static string DaysText(cUTimerItem item)
		{
			if (item.IsFixday)
			{
				return item.FixDate.ToString("yyyy/MM/dd");
			}
			if (item.IsEveryday)
			{
				return "毎日";
			}
			string days = "";
			bool[] on = { item.IsSunday, item.IsMonday, item.IsTuesday, item.IsWednesday, item.IsThursday, item.IsFriday, item.IsSaturday };
			for (int i = 0; i < on.Length; i++)
			{
				days += on[i] ? "日月火水木金土".Substring(i, 1) : "";
			}
			return days;
		}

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
			ctlLeftLevelMeter.Level = e.Gain[0];
			ctlRightLevelMeter.Level = e.Gain[1];
		}

		private void m_recorder_RecordStatus(object sender, RecordStatusEventArgs e)
		{
			UpdateView();
		}

		/// <summary>
		/// 予約録音が終わったあと、オプションのとおりにシステムを休ませる
		/// </summary>
		private void m_recorder_Shutdown(object sender, DeteTimeEventArgs e)
		{
			cUEditorsProperty.Shutdown shutdownType = m_editors.EditorsProperty.ShutdownType;
			if (shutdownType == cUEditorsProperty.Shutdown.None)
			{
				return;
			}
			m_recorder.SetupTaskSchadule(shutdownType);
			WriteSettings(m_recorder, m_editors, SettingPath);
			switch (shutdownType)
			{
				case cUEditorsProperty.Shutdown.Shutdown:
					Process.Start(new ProcessStartInfo("shutdown.exe", "/s /t 60") { UseShellExecute = false });
					break;
				case cUEditorsProperty.Shutdown.BootTimer:
					Application.SetSuspendState(PowerState.Hibernate, false, false);
					break;
				default:
					Application.SetSuspendState(PowerState.Suspend, false, false);
					break;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (!e.Cancel)
			{
				foreach (fUEditorWindow editor in m_editors.Editors.ToArray())
				{
					editor.Close();
				}
				m_recorder.MonitorName = string.Empty;
				m_recorder.MonitorPlay = string.Empty;
				m_recorder.StopRecordUser(null);
				m_recorder.ApplyInputPin(true);
				m_recorder.SetupTaskSchadule(m_editors.EditorsProperty.ShutdownType);
				WriteSettings(m_recorder, m_editors, SettingPath);
			}
		}

		private void ctlDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_supress)
			{
				m_recorder.DefaultDeviceName = ctlDeviceComboBox.Text;
				ApplyMonitors();
				UpdateView();
			}
		}

		private void ctlMonitorCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ApplyMonitors();
		}

		private void ctlRecordButton_Click(object sender, EventArgs e)
		{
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
				m_editors.ExecuteOpenEditor(Path.Combine(item.FolderName, item.FileName));
			}
		}

		private void ctlOpenToolStripMenuItem_Click(object sender, EventArgs e)
		{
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
				UpdateView();
			}
		}

		private void ctlFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			cptFolderBrowserDialog.SelectedPath = m_recorder.DefaultRecordFolder;
			if (cptFolderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				m_recorder.DefaultRecordFolder = cptFolderBrowserDialog.SelectedPath;
				UpdateView();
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
			m_supress = true;
			ctlDeviceComboBox.Text = m_recorder.DefaultDeviceName;
			m_supress = false;
			ApplyMonitors();
			UpdateView();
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
			item.StartTime = TimeSpan.FromHours((DateTime.Now.Hour + 1) % 24);
			item.StopTime = item.StartTime + new TimeSpan(1, 0, 0);
			item.IsDefaultFolder = true;
			item.FolderName = m_recorder.DefaultRecordFolder;
			item.DeviceName = m_recorder.DefaultDeviceName;
			if (ShowTimerDialog(item))
			{
				m_recorder.TimerReserves.Add(item);
				m_recorder.UpdateTimerCoordinator();
				UpdateView();
			}
		}

		private void ctlTimerEditButton_Click(object sender, EventArgs e)
		{
			if (ctlTimerListView.SelectedItems.Count > 0 && ShowTimerDialog((cUTimerItem)ctlTimerListView.SelectedItems[0].Tag))
			{
				m_recorder.UpdateTimerCoordinator();
				UpdateView();
			}
		}

		private void ctlTimerDeleteButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem row in ctlTimerListView.SelectedItems)
			{
				m_recorder.TimerReserves.Remove((cUTimerItem)row.Tag);
			}
			m_recorder.UpdateTimerCoordinator();
			UpdateView();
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
			LInifileReader reader = new LInifileReader(path);
			reader.Read();
			string folder = reader.GetParam(k_sectionRecorder, "defaultfolder");
			if (folder != null)
			{
				recorder.DefaultRecordFolder = folder;
			}
			string device = reader.GetParam(k_sectionRecorder, "defaultdevice");
			if (device != null && recorder.DetectableDevices.ContainsKey(device))
			{
				recorder.DefaultDeviceName = device;
			}
			ReadProperties(reader, k_sectionEditors, editors.EditorsProperty);
			int count;
			int.TryParse(reader.GetParam(k_sectionDictionary, "count"), out count);
			for (int i = 0; i < count; i++)
			{
				editors.ExecuteAddDictionary(reader.GetParam(k_sectionDictionary, "title" + i.ToString()), reader.GetParam(k_sectionDictionary, "vocal" + i.ToString()));
			}
			int.TryParse(reader.GetParam(k_sectionTimer, "count"), out count);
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
			WriteProperties(writer, k_sectionEditors, editors.EditorsProperty);
			writer.AddParam(k_sectionDictionary, "count", editors.Dictionary.Count.ToString());
			for (int i = 0; i < editors.Dictionary.Count; i++)
			{
				writer.AddParam(k_sectionDictionary, "title" + i.ToString(), editors.Dictionary[i][0]);
				writer.AddParam(k_sectionDictionary, "vocal" + i.ToString(), editors.Dictionary[i][1]);
			}
			writer.AddParam(k_sectionTimer, "count", recorder.TimerReserves.Count.ToString());
			for (int i = 0; i < recorder.TimerReserves.Count; i++)
			{
				WriteProperties(writer, k_sectionTimer + i.ToString(), recorder.TimerReserves[i]);
			}
			writer.Write();
		}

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
					writer.AddParam(section, property.Name, value is DateTime ? ((DateTime)value).ToString("o") : Convert.ToString(value, CultureInfo.InvariantCulture));
				}
			}
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.cptMenuStrip = new System.Windows.Forms.MenuStrip();
			this.ctlFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("ファイル(&F)");
			this.ctlOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("編集ウインドウで開く(&O)...", null, new System.EventHandler(this.ctlOpenToolStripMenuItem_Click));
			this.ctlAddHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("最近の録音に追加(&A)...", null, new System.EventHandler(this.ctlAddHistoryToolStripMenuItem_Click));
			this.ctlFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("録音フォルダの選択(&R)...", null, new System.EventHandler(this.ctlFolderToolStripMenuItem_Click));
			this.ctlExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("終了(&X)", null, new System.EventHandler(this.ctlExitToolStripMenuItem_Click));
			this.ctlSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("設定(&S)");
			this.ctlDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("デバイスの設定(&D)...", null, new System.EventHandler(this.ctlDeviceToolStripMenuItem_Click));
			this.ctlOptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("オプション(&P)...", null, new System.EventHandler(this.ctlOptionToolStripMenuItem_Click));
			this.ctlHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("ヘルプ(&H)");
			this.ctlAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("ひるの歌謡曲について(&A)...", null, new System.EventHandler(this.ctlAboutToolStripMenuItem_Click));
			this.ctlDeviceComboBox = new System.Windows.Forms.ComboBox();
			this.ctlLeftLevelMeter = new LevelMeterSample.uCLevelMeter();
			this.ctlRightLevelMeter = new LevelMeterSample.uCLevelMeter();
			this.ctlLevelMonitorCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlSoundMonitorCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlRecordButton = new System.Windows.Forms.Button();
			this.ctlStopButton = new System.Windows.Forms.Button();
			this.ctlDelayUpDown = new System.Windows.Forms.NumericUpDown();
			this.ctlDelayButton = new System.Windows.Forms.Button();
			this.ctlFolderLabel = new System.Windows.Forms.Label();
			this.ctlAvailableLabel = new System.Windows.Forms.Label();
			this.ctlHistoryListView = new System.Windows.Forms.ListView();
			this.ctlTimerListView = new System.Windows.Forms.ListView();
			this.ctlTimerAddButton = new System.Windows.Forms.Button();
			this.ctlTimerEditButton = new System.Windows.Forms.Button();
			this.ctlTimerDeleteButton = new System.Windows.Forms.Button();
			this.cptOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.cptFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// cptMenuStrip
			// 
			this.ctlFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ctlOpenToolStripMenuItem, this.ctlAddHistoryToolStripMenuItem, this.ctlFolderToolStripMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.ctlExitToolStripMenuItem });
			this.ctlSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ctlDeviceToolStripMenuItem, this.ctlOptionToolStripMenuItem });
			this.ctlHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ctlAboutToolStripMenuItem });
			this.cptMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ctlFileToolStripMenuItem, this.ctlSettingToolStripMenuItem, this.ctlHelpToolStripMenuItem });
			// 
			// 録音デバイスとメーター
			// 
			this.ctlDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlDeviceComboBox.SetBounds(12, 34, 330, 20);
			this.ctlDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlDeviceComboBox_SelectedIndexChanged);
			this.ctlLeftLevelMeter.SetBounds(12, 62, 160, 100);
			this.ctlRightLevelMeter.SetBounds(182, 62, 160, 100);
			this.ctlLevelMonitorCheckBox.SetBounds(12, 168, 120, 20);
			this.ctlLevelMonitorCheckBox.Text = "レベルモニター";
			this.ctlLevelMonitorCheckBox.CheckedChanged += new System.EventHandler(this.ctlMonitorCheckBox_CheckedChanged);
			this.ctlSoundMonitorCheckBox.SetBounds(182, 168, 120, 20);
			this.ctlSoundMonitorCheckBox.Text = "音声モニター";
			this.ctlSoundMonitorCheckBox.CheckedChanged += new System.EventHandler(this.ctlMonitorCheckBox_CheckedChanged);
			// 
			// 録音
			// 
			this.ctlRecordButton.SetBounds(360, 34, 90, 28);
			this.ctlRecordButton.Text = "録音";
			this.ctlRecordButton.Click += new System.EventHandler(this.ctlRecordButton_Click);
			this.ctlStopButton.SetBounds(460, 34, 90, 28);
			this.ctlStopButton.Text = "停止";
			this.ctlStopButton.Click += new System.EventHandler(this.ctlStopButton_Click);
			this.ctlDelayUpDown.SetBounds(360, 72, 90, 20);
			this.ctlDelayUpDown.Minimum = 1;
			this.ctlDelayUpDown.Maximum = 1440;
			this.ctlDelayUpDown.Value = 60;
			this.ctlDelayButton.SetBounds(460, 70, 130, 24);
			this.ctlDelayButton.Text = "録音時間(分)の変更";
			this.ctlDelayButton.Click += new System.EventHandler(this.ctlDelayButton_Click);
			this.ctlFolderLabel.SetBounds(360, 110, 420, 20);
			this.ctlFolderLabel.AutoEllipsis = true;
			this.ctlAvailableLabel.SetBounds(360, 134, 420, 20);
			// 
			// 最近の録音
			// 
			this.ctlHistoryListView.SetBounds(12, 196, 768, 150);
			this.ctlHistoryListView.View = System.Windows.Forms.View.Details;
			this.ctlHistoryListView.FullRowSelect = true;
			this.ctlHistoryListView.Columns.Add("最近の録音", 220);
			this.ctlHistoryListView.Columns.Add("開始", 140);
			this.ctlHistoryListView.Columns.Add("終了", 140);
			this.ctlHistoryListView.Columns.Add("デバイス", 120);
			this.ctlHistoryListView.Columns.Add("フォルダ", 140);
			this.ctlHistoryListView.DoubleClick += new System.EventHandler(this.ctlHistoryListView_DoubleClick);
			// 
			// 予約録音
			// 
			this.ctlTimerListView.SetBounds(12, 356, 680, 130);
			this.ctlTimerListView.View = System.Windows.Forms.View.Details;
			this.ctlTimerListView.FullRowSelect = true;
			this.ctlTimerListView.Columns.Add("予約", 40);
			this.ctlTimerListView.Columns.Add("ファイル名", 200);
			this.ctlTimerListView.Columns.Add("日付・曜日", 120);
			this.ctlTimerListView.Columns.Add("開始", 70);
			this.ctlTimerListView.Columns.Add("終了", 70);
			this.ctlTimerListView.Columns.Add("デバイス", 160);
			this.ctlTimerListView.DoubleClick += new System.EventHandler(this.ctlTimerEditButton_Click);
			this.ctlTimerAddButton.SetBounds(700, 356, 80, 24);
			this.ctlTimerAddButton.Text = "追加...";
			this.ctlTimerAddButton.Click += new System.EventHandler(this.ctlTimerAddButton_Click);
			this.ctlTimerEditButton.SetBounds(700, 386, 80, 24);
			this.ctlTimerEditButton.Text = "編集...";
			this.ctlTimerEditButton.Click += new System.EventHandler(this.ctlTimerEditButton_Click);
			this.ctlTimerDeleteButton.SetBounds(700, 416, 80, 24);
			this.ctlTimerDeleteButton.Text = "削除";
			this.ctlTimerDeleteButton.Click += new System.EventHandler(this.ctlTimerDeleteButton_Click);
			this.cptOpenFileDialog.Filter = "録音ファイル (*.avi;*.wav)|*.avi;*.wav|すべてのファイル (*.*)|*.*";
			// 
			// fORecorderWindow
			// 
			this.ClientSize = new System.Drawing.Size(792, 498);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ctlDeviceComboBox, this.ctlLeftLevelMeter, this.ctlRightLevelMeter, this.ctlLevelMonitorCheckBox,
				this.ctlSoundMonitorCheckBox, this.ctlRecordButton, this.ctlStopButton, this.ctlDelayUpDown, this.ctlDelayButton,
				this.ctlFolderLabel, this.ctlAvailableLabel, this.ctlHistoryListView, this.ctlTimerListView,
				this.ctlTimerAddButton, this.ctlTimerEditButton, this.ctlTimerDeleteButton, this.cptMenuStrip });
			this.MainMenuStrip = this.cptMenuStrip;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "fORecorderWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = Properties.Resources.Application_Name;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
