using System;
using System.Windows.Forms;

namespace MusicExtractor
{
	/// <summary>
	/// 予約録音の設定ダイアログ（OKで予約に書き込む）
	/// </summary>
	class fUTimerReserveDialog : Form
	{
		private cUHddRecorder m_recorder;
		private cUTimerItem m_item;

		private System.Windows.Forms.CheckBox ctlOnCheckBox;
		private System.Windows.Forms.TextBox ctlFileNameTextBox;
		private System.Windows.Forms.CheckBox ctlDateSuffixCheckBox;
		private System.Windows.Forms.RadioButton ctlFixdayRadioButton;
		private System.Windows.Forms.RadioButton ctlEverydayRadioButton;
		private System.Windows.Forms.RadioButton ctlWeekdayRadioButton;
		private System.Windows.Forms.DateTimePicker ctlFixDatePicker;
		private System.Windows.Forms.CheckBox[] ctlDayCheckBoxes;
		private System.Windows.Forms.DateTimePicker ctlStartTimePicker;
		private System.Windows.Forms.DateTimePicker ctlStopTimePicker;
		private System.Windows.Forms.CheckBox ctlDefaultFolderCheckBox;
		private System.Windows.Forms.TextBox ctlFolderTextBox;
		private System.Windows.Forms.ComboBox ctlDeviceComboBox;
		private System.Windows.Forms.ComboBox ctlInputPinComboBox;
		private System.Windows.Forms.ComboBox ctlQualityComboBox;
		private System.Windows.Forms.ComboBox ctlCodecComboBox;
		private System.Windows.Forms.Button ctlOKButton;
		private System.Windows.Forms.Button ctlCancelButton;

		public fUTimerReserveDialog(cUHddRecorder recorder, cUTimerItem item)
		{
			InitializeComponent();
			m_recorder = recorder;
			m_item = item;

			ctlOnCheckBox.Checked = item.IsOn;
			ctlFileNameTextBox.Text = item.FileName;
			ctlDateSuffixCheckBox.Checked = item.IsDateSuffix;
			ctlFixdayRadioButton.Checked = item.IsFixday;
			ctlEverydayRadioButton.Checked = !item.IsFixday && item.IsEveryday;
			ctlWeekdayRadioButton.Checked = !item.IsFixday && !item.IsEveryday;
			ctlFixDatePicker.Value = item.FixDate < ctlFixDatePicker.MinDate ? DateTime.Today : item.FixDate;
			bool[] days = { item.IsSunday, item.IsMonday, item.IsTuesday, item.IsWednesday, item.IsThursday, item.IsFriday, item.IsSaturday };
			for (int i = 0; i < days.Length; i++)
			{
				ctlDayCheckBoxes[i].Checked = days[i];
			}
			ctlStartTimePicker.Value = DateTime.Today + item.StartTime;
			ctlStopTimePicker.Value = DateTime.Today + item.StopTime;
			ctlDefaultFolderCheckBox.Checked = item.IsDefaultFolder;
			ctlFolderTextBox.Text = item.FolderName;
			foreach (cUDevice device in recorder.DetectableDevices.Values)
			{
				ctlDeviceComboBox.Items.Add(device.Name);
			}
			foreach (cUCodec codec in recorder.DetectableCodecs.Values)
			{
				ctlCodecComboBox.Items.Add(codec.Name);
			}
			ctlDeviceComboBox.Text = item.DeviceName;
			ExecuteChangeDevice();
			if (item.InputPin != string.Empty)
			{
				ctlInputPinComboBox.Text = item.InputPin;
			}
			if (item.Quality != string.Empty)
			{
				ctlQualityComboBox.Text = item.Quality;
			}
			if (item.Codec != string.Empty)
			{
				ctlCodecComboBox.Text = item.Codec;
			}
		}

		/// <summary>
		/// デバイスに合わせて入力ピンと品質とコーデックを選び直す
		/// </summary>
		private void ExecuteChangeDevice()
		{
			ctlInputPinComboBox.Items.Clear();
			ctlQualityComboBox.Items.Clear();
			if (m_recorder.DetectableDevices.ContainsKey(ctlDeviceComboBox.Text))
			{
				cUDevice device = m_recorder.DetectableDevices[ctlDeviceComboBox.Text];
				foreach (cUInputPin pin in device.InputPins.Values)
				{
					ctlInputPinComboBox.Items.Add(pin.Name);
				}
				foreach (cUQuality quality in device.Qualities.Values)
				{
					ctlQualityComboBox.Items.Add(quality.Name);
				}
				ctlInputPinComboBox.Text = device.CurrentInputPin;
				ctlQualityComboBox.Text = device.CurrentQuality;
				ctlCodecComboBox.Text = device.CurrentCodec;
			}
		}

		private void ExecuteApply()
		{
			m_item.IsOn = ctlOnCheckBox.Checked;
			m_item.FileName = ctlFileNameTextBox.Text;
			m_item.IsDateSuffix = ctlDateSuffixCheckBox.Checked;
			m_item.IsFixday = ctlFixdayRadioButton.Checked;
			m_item.IsEveryday = ctlEverydayRadioButton.Checked;
			m_item.FixDate = ctlFixDatePicker.Value.Date;
			m_item.IsSunday = ctlDayCheckBoxes[0].Checked;
			m_item.IsMonday = ctlDayCheckBoxes[1].Checked;
			m_item.IsTuesday = ctlDayCheckBoxes[2].Checked;
			m_item.IsWednesday = ctlDayCheckBoxes[3].Checked;
			m_item.IsThursday = ctlDayCheckBoxes[4].Checked;
			m_item.IsFriday = ctlDayCheckBoxes[5].Checked;
			m_item.IsSaturday = ctlDayCheckBoxes[6].Checked;
			m_item.StartTime = ctlStartTimePicker.Value.TimeOfDay;
			m_item.StopTime = ctlStopTimePicker.Value.TimeOfDay;
			m_item.IsDefaultFolder = ctlDefaultFolderCheckBox.Checked;
			m_item.FolderName = ctlFolderTextBox.Text;
			m_item.DeviceName = ctlDeviceComboBox.Text;
			m_item.InputPin = ctlInputPinComboBox.Text;
			m_item.Quality = ctlQualityComboBox.Text;
			m_item.Codec = ctlCodecComboBox.Text;
			m_item.CodecQuality = m_recorder.DetectableCodecs.ContainsKey(m_item.Codec) ? m_recorder.DetectableCodecs[m_item.Codec].CodecQuality : null;
		}

		private void ctlDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ExecuteChangeDevice();
		}

		private void ctlOKButton_Click(object sender, EventArgs e)
		{
			bool weekday = Array.Exists(ctlDayCheckBoxes, c => c.Checked);
			if (!m_recorder.DetectableDevices.ContainsKey(ctlDeviceComboBox.Text) || !m_recorder.DetectableCodecs.ContainsKey(ctlCodecComboBox.Text)
				|| (ctlWeekdayRadioButton.Checked && !weekday) || (!ctlDefaultFolderCheckBox.Checked && !System.IO.Directory.Exists(ctlFolderTextBox.Text)))
			{
				MessageBox.Show("デバイス、コーデック、曜日、フォルダを確かめてください。", Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				DialogResult = DialogResult.None;
				return;
			}
			ExecuteApply();
		}

		private void InitializeComponent()
		{
			this.ctlOnCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlFileNameTextBox = new System.Windows.Forms.TextBox();
			this.ctlDateSuffixCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlFixdayRadioButton = new System.Windows.Forms.RadioButton();
			this.ctlEverydayRadioButton = new System.Windows.Forms.RadioButton();
			this.ctlWeekdayRadioButton = new System.Windows.Forms.RadioButton();
			this.ctlFixDatePicker = new System.Windows.Forms.DateTimePicker();
			this.ctlDayCheckBoxes = new System.Windows.Forms.CheckBox[7];
			this.ctlStartTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ctlStopTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ctlDefaultFolderCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlFolderTextBox = new System.Windows.Forms.TextBox();
			this.ctlDeviceComboBox = new System.Windows.Forms.ComboBox();
			this.ctlInputPinComboBox = new System.Windows.Forms.ComboBox();
			this.ctlQualityComboBox = new System.Windows.Forms.ComboBox();
			this.ctlCodecComboBox = new System.Windows.Forms.ComboBox();
			this.ctlOKButton = new System.Windows.Forms.Button();
			this.ctlCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.ctlOnCheckBox.SetBounds(12, 12, 200, 20);
			this.ctlOnCheckBox.Text = "この予約を使う";
			AddLabel("ファイル名", 12, 42);
			this.ctlFileNameTextBox.SetBounds(110, 40, 260, 20);
			this.ctlDateSuffixCheckBox.SetBounds(380, 40, 150, 20);
			this.ctlDateSuffixCheckBox.Text = "末尾に日付をつける";
			this.ctlFixdayRadioButton.SetBounds(12, 72, 90, 20);
			this.ctlFixdayRadioButton.Text = "日付指定";
			this.ctlFixDatePicker.SetBounds(110, 70, 150, 20);
			this.ctlFixDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ctlEverydayRadioButton.SetBounds(12, 100, 90, 20);
			this.ctlEverydayRadioButton.Text = "毎日";
			this.ctlWeekdayRadioButton.SetBounds(12, 128, 90, 20);
			this.ctlWeekdayRadioButton.Text = "曜日指定";
			for (int i = 0; i < 7; i++)
			{
				this.ctlDayCheckBoxes[i] = new System.Windows.Forms.CheckBox();
				this.ctlDayCheckBoxes[i].SetBounds(110 + i * 50, 128, 45, 20);
				this.ctlDayCheckBoxes[i].Text = "日月火水木金土".Substring(i, 1);
			}
			AddLabel("開始時刻", 12, 160);
			this.ctlStartTimePicker.SetBounds(110, 158, 100, 20);
			this.ctlStartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.ctlStartTimePicker.ShowUpDown = true;
			AddLabel("終了時刻", 225, 160);
			this.ctlStopTimePicker.SetBounds(320, 158, 100, 20);
			this.ctlStopTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.ctlStopTimePicker.ShowUpDown = true;
			this.ctlDefaultFolderCheckBox.SetBounds(12, 190, 200, 20);
			this.ctlDefaultFolderCheckBox.Text = "録音フォルダに保存する";
			AddLabel("保存フォルダ", 12, 218);
			this.ctlFolderTextBox.SetBounds(110, 216, 420, 20);
			AddLabel("デバイス", 12, 250);
			this.ctlDeviceComboBox.SetBounds(110, 248, 420, 20);
			this.ctlDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlDeviceComboBox_SelectedIndexChanged);
			AddLabel("入力ピン", 12, 278);
			this.ctlInputPinComboBox.SetBounds(110, 276, 420, 20);
			this.ctlInputPinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			AddLabel("録音品質", 12, 306);
			this.ctlQualityComboBox.SetBounds(110, 304, 420, 20);
			this.ctlQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			AddLabel("コーデック", 12, 334);
			this.ctlCodecComboBox.SetBounds(110, 332, 420, 20);
			this.ctlCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlOKButton.SetBounds(374, 370, 75, 23);
			this.ctlOKButton.Text = "OK";
			this.ctlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ctlOKButton.Click += new System.EventHandler(this.ctlOKButton_Click);
			this.ctlCancelButton.SetBounds(455, 370, 75, 23);
			this.ctlCancelButton.Text = "キャンセル";
			this.ctlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ctlOnCheckBox, this.ctlFileNameTextBox, this.ctlDateSuffixCheckBox, this.ctlFixdayRadioButton,
				this.ctlFixDatePicker, this.ctlEverydayRadioButton, this.ctlWeekdayRadioButton, this.ctlStartTimePicker,
				this.ctlStopTimePicker, this.ctlDefaultFolderCheckBox, this.ctlFolderTextBox, this.ctlDeviceComboBox,
				this.ctlInputPinComboBox, this.ctlQualityComboBox, this.ctlCodecComboBox, this.ctlOKButton, this.ctlCancelButton });
			this.Controls.AddRange(this.ctlDayCheckBoxes);
			this.AcceptButton = this.ctlOKButton;
			this.CancelButton = this.ctlCancelButton;
			this.ClientSize = new System.Drawing.Size(544, 405);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fUTimerReserveDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "予約録音";
			this.ResumeLayout(false);
		}

		private void AddLabel(string text, int x, int y)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.SetBounds(x, y, 95, 20);
			label.Text = text;
			this.Controls.Add(label);
		}
	}
}
