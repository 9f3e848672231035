/*
 * Copies a timer item into the dialog's controls and lets the chosen device refill the input pin
 * and quality lists. On OK, it checks the input and writes every control back into the same item
 * object. Device refreshes go through LFormUpdater. Its Supress flag is raised while the controls
 * are being loaded, so the device combo's change handler does nothing until loading is done.
 */
using System;
using System.Windows.Forms;

namespace MusicExtractor
{
	/// <summary>
	/// 予約録音の設定ダイアログ（OKで予約に書き込む）
	/// </summary>
	partial class fUTimerReserveDialog : Form
	{
		private LFormUpdater m_updater = new LFormUpdater();

		private cUHddRecorder m_recorder;
		private cUTimerItem m_item;

		public fUTimerReserveDialog(cUHddRecorder recorder, cUTimerItem item)
		{
			InitializeComponent();

			m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateDeviceSetting));

			m_recorder = recorder;
			m_item = item;

			m_updater.Supress = true;
			ctlOnCheckBox.Checked = item.IsOn;
			ctlFileNameTextBox.Text = item.FileName;
			ctlDateSuffixCheckBox.Checked = item.IsDateSuffix;
			ctlFixdayRadioButton.Checked = item.IsFixday;
			// The three radio buttons are derived from two flags. The fixed day wins over every
			// day, and weekday mode is the case where neither flag is set.
			ctlEverydayRadioButton.Checked = !item.IsFixday && item.IsEveryday;
			ctlWeekdayRadioButton.Checked = !item.IsFixday && !item.IsEveryday;
			// Setting a DateTimePicker value below MinDate throws, so an unset or too early date,
			// such as DateTime's default, shows today instead.
			ctlFixDatePicker.Value = item.FixDate < ctlFixDatePicker.MinDate ? DateTime.Today : item.FixDate;
			ctlSundayCheckBox.Checked = item.IsSunday;
			ctlMondayCheckBox.Checked = item.IsMonday;
			ctlTuesdayCheckBox.Checked = item.IsTuesday;
			ctlWednesdayCheckBox.Checked = item.IsWednesday;
			ctlThursdayCheckBox.Checked = item.IsThursday;
			ctlFridayCheckBox.Checked = item.IsFriday;
			ctlSaturdayCheckBox.Checked = item.IsSaturday;
			// The item stores only a time of day, so it is shown on today's date. ExecuteApply
			// takes TimeOfDay back out.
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
			// This may raise SelectedIndexChanged, which is ignored while Supress is set. The
			// explicit update that follows refills the pins and qualities exactly once.
			ctlDeviceComboBox.Text = item.DeviceName;
			m_updater.Supress = false;

			m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDeviceSetting));
			m_updater.UpdateView();

			// UpdateDeviceSetting has just chosen the device's current pin, quality and codec. The
			// item's saved values replace them only when they are not empty, so an empty saved
			// value keeps the device's choice.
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
		private void UpdateDeviceSetting()
		{
			ctlInputPinComboBox.Items.Clear();
			ctlQualityComboBox.Items.Clear();
			// A device name that was not detected leaves both lists empty and the codec text
			// unchanged.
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
			// Both flags are taken from the radio buttons. When weekday mode is chosen, both end
			// up false, which the constructor reads back as weekday mode.
			m_item.IsFixday = ctlFixdayRadioButton.Checked;
			m_item.IsEveryday = ctlEverydayRadioButton.Checked;
			m_item.FixDate = ctlFixDatePicker.Value.Date;
			m_item.IsSunday = ctlSundayCheckBox.Checked;
			m_item.IsMonday = ctlMondayCheckBox.Checked;
			m_item.IsTuesday = ctlTuesdayCheckBox.Checked;
			m_item.IsWednesday = ctlWednesdayCheckBox.Checked;
			m_item.IsThursday = ctlThursdayCheckBox.Checked;
			m_item.IsFriday = ctlFridayCheckBox.Checked;
			m_item.IsSaturday = ctlSaturdayCheckBox.Checked;
			m_item.StartTime = ctlStartTimePicker.Value.TimeOfDay;
			m_item.StopTime = ctlStopTimePicker.Value.TimeOfDay;
			m_item.IsDefaultFolder = ctlDefaultFolderCheckBox.Checked;
			m_item.FolderName = ctlFolderTextBox.Text;
			m_item.DeviceName = ctlDeviceComboBox.Text;
			m_item.InputPin = ctlInputPinComboBox.Text;
			m_item.Quality = ctlQualityComboBox.Text;
			m_item.Codec = ctlCodecComboBox.Text;
			// CodecQuality is looked up by codec name. A name that is not among the detected
			// codecs stores null.
			m_item.CodecQuality = m_recorder.DetectableCodecs.ContainsKey(m_item.Codec) ? m_recorder.DetectableCodecs[m_item.Codec].CodecQuality : null;
		}

		private void ctlDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_updater.Supress)
			{
				m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDeviceSetting));
				m_updater.UpdateView();
			}
		}

		private void ctlOKButton_Click(object sender, EventArgs e)
		{
			// Input is refused, and nothing is written, in four cases: the device or codec was not
			// detected, weekday mode has no day checked, or the custom folder does not exist.
			// DialogResult is set only after the item is written, and setting it closes the modal
			// dialog.
			bool weekday = ctlSundayCheckBox.Checked || ctlMondayCheckBox.Checked || ctlTuesdayCheckBox.Checked || ctlWednesdayCheckBox.Checked
				|| ctlThursdayCheckBox.Checked || ctlFridayCheckBox.Checked || ctlSaturdayCheckBox.Checked;
			if (!m_recorder.DetectableDevices.ContainsKey(ctlDeviceComboBox.Text) || !m_recorder.DetectableCodecs.ContainsKey(ctlCodecComboBox.Text)
				|| (ctlWeekdayRadioButton.Checked && !weekday) || (!ctlDefaultFolderCheckBox.Checked && !System.IO.Directory.Exists(ctlFolderTextBox.Text)))
			{
				MessageBox.Show(Properties.Resources.fUTimerReserveDialog_checkInput, Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			ExecuteApply();
			DialogResult = DialogResult.OK;
		}
	}
}
