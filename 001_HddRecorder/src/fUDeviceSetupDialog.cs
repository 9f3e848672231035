/*
 * A modal device-setup dialog that edits cloned copies of the recorder's devices and codecs, then
 * writes them back only when OK is pressed. The constructor fills the combo boxes under Supress,
 * and most control events call an Execute method to change the copies, followed by
 * m_updater.UpdateView. The Execute methods queue the Update methods they need through
 * AddUpdateInfo. The Update methods read the selected device, pin and codec back into the
 * controls. Most methods look up the device by the device combo's text, so that text must always
 * be a key of m_detectableDevices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MusicExtractor
{
    internal partial class fUDeviceSetupDialog : Form
    {
        /// <summary>
        /// Holds the Update methods queued with OrderUpdateInfo and AddUpdateInfo. Its Supress flag
        /// is what the change handlers test before acting.
        /// </summary>
        private LFormUpdater m_updater = new LFormUpdater();

        private cUHddRecorder m_hddRecorder;
        /// <summary>
        /// Copies of the recorder's devices and codecs keyed by Name. The controls edit these
        /// copies, and the recorder's own objects change only in ExecuteApplyDevice.
        /// </summary>
        private Dictionary<string, cUDevice> m_detectableDevices = new Dictionary<string, cUDevice>();
        private Dictionary<string, cUCodec> m_detectableCodecs = new Dictionary<string, cUCodec>();

        public fUDeviceSetupDialog(cUHddRecorder hddRecorder)
        {
            InitializeComponent();

            m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateQualityComboBox));
            m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateCodecComboBox));
            m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateMainInput));
            m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdatePinInput));

            m_hddRecorder = hddRecorder;

            // Clone each entry so that edits stay out of the recorder until OK. Dictionary.Add
            // throws if two devices or two codecs share a Name.
            foreach(cUDevice device in m_hddRecorder.DetectableDevices.Values)
            {
                m_detectableDevices.Add(device.Name, device.Clone());
            }

            foreach(cUCodec codec in m_hddRecorder.DetectableCodecs.Values)
            {
                m_detectableCodecs.Add(codec.Name, codec.Clone());
            }

            // On a DropDownList combo, setting Text selects the matching item and raises
            // SelectedIndexChanged. Suppressing here keeps those handlers from running while the
            // lists are only half filled.
            m_updater.Supress = true;
            ctlRecordDeviceComboBox.Items.Clear();
            foreach(cUDevice device in m_detectableDevices.Values)
            {
                ctlRecordDeviceComboBox.Items.Add(device.Name);
            }
            ctlRecordDeviceComboBox.Text = m_hddRecorder.DefaultDeviceName;

            UpdateQualityComboBox();
            UpdateCodecComboBox();
            m_updater.Supress = false;

            // Runs after Supress is cleared, so the device's CurrentInputPin takes whatever pin
            // the filled pin combo now shows.
            ExecuteChangeInputPin();

            m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMainInput));
            m_updater.AddUpdateInfo(new UpdateViewInfo(UpdatePinInput));
            m_updater.UpdateView();

            // Sets the recorder's MonitorPlay to the default device's name as the dialog opens.
            m_hddRecorder.MonitorPlay = m_hddRecorder.DefaultDeviceName;
        }

        /// <summary>
        /// Walks the recorder's own collections and looks up each entry by name among the copies,
        /// then copies the edited values into the original. Every name must be present, which holds
        /// because the copies were built from these same collections.
        /// </summary>
        private void ExecuteApplyDevice()
        {
            foreach(cUDevice device in m_hddRecorder.DetectableDevices.Values)
            {
                cUDevice d = m_detectableDevices[device.Name];
                device.Copy(d);
            }

            foreach(cUCodec codec in m_hddRecorder.DetectableCodecs.Values)
            {
                cUCodec c = m_detectableCodecs[codec.Name];
                codec.Copy(c);
            }

            // The device chosen in the combo becomes the recorder's default only here, on OK.
            m_hddRecorder.DefaultDeviceName = ctlRecordDeviceComboBox.Text;
        }

        /// <summary>
        /// Does nothing, so the edited copies are dropped with the dialog. Any values already sent
        /// to a recorder by ExecuteInputApply are not undone here.
        /// </summary>
        private void ExecuteCancelDevice()
        {
            
        }

        /// <summary>
        /// Writes the current track bar and check box values into the selected device copy, for the
        /// main input and the device's CurrentInputPin. Only settings the device reports as
        /// available are written. It then hands the copy to that device's recorder through
        /// SetInputPinValue.
        /// </summary>
        private void ExecuteInputApply()
        {
            if (m_detectableDevices.Count > 0)
            {
                cUDevice device = m_detectableDevices[ctlRecordDeviceComboBox.Text];
                if (device.MainInputAvailable.MixLevelAvailable)
                {
                    // Volume is stored as a fraction of the bar's Maximum of 20. For example, a
                    // value of 15 gives 15 / 20 = 0.75. The cast to double keeps integer division
                    // from giving 0.
                    device.MainInput.MixLevel = (double)ctlMainVolumeTrackBar.Value / ctlMainVolumeTrackBar.Maximum;
                }
                if (device.MainInputAvailable.PanAvailable)
                {
                    // The pan bar runs from -10 to the default TrackBar Maximum of 10, so a value
                    // of -5 stores -0.5.
                    device.MainInput.Pan = (double)ctlMainPanTrackBar.Value / ctlMainPanTrackBar.Maximum;
                }
                if (device.MainInputAvailable.TrebleAvailable)
                {
                    // The treble and bass bars run from -100 to 0 and are stored unscaled.
                    device.MainInput.Treble = ctlMainTrebleTrackBar.Value;
                }
                if (device.MainInputAvailable.BassAvailable)
                {
                    device.MainInput.Bass = ctlMainBassTrackBar.Value;
                }
                if (device.MainInputAvailable.MonoAvailable)
                {
                    device.MainInput.Mono = ctlMainMonoCheckBox.Checked;
                }
                if (device.MainInputAvailable.LoudnessAvailable)
                {
                    device.MainInput.Loudness = ctlMainLoudnessCheckBox.Checked;
                }

                // CurrentInputPin must name an entry of InputPins, or the indexer throws.
                cUInputPin inputPin = device.InputPins[device.CurrentInputPin];
                if (inputPin.InputAvailable.MixLevelAvailable)
                {
                    // The pin values are scaled by the main bars' Maximum. Both volume bars have a
                    // Maximum of 20, and both pan bars a Maximum of 10, so the result matches
                    // scaling by the pin bars.
                    inputPin.PinInput.MixLevel = (double)ctlPinVolumeTrackBar.Value / ctlMainVolumeTrackBar.Maximum;
                }
                if (inputPin.InputAvailable.PanAvailable)
                {
                    inputPin.PinInput.Pan = (double)ctlPinPanTrackBar.Value / ctlMainPanTrackBar.Maximum;
                }
                if (inputPin.InputAvailable.TrebleAvailable)
                {
                    inputPin.PinInput.Treble = ctlPinTrebleTrackBar.Value;
                }
                if (inputPin.InputAvailable.BassAvailable)
                {
                    inputPin.PinInput.Bass = ctlPinBassTrackBar.Value;
                }
                if (inputPin.InputAvailable.MonoAvailable)
                {
                    inputPin.PinInput.Mono = ctlPinMonoCheckBox.Checked;
                }
                if (inputPin.InputAvailable.LoudnessAvailable)
                {
                    inputPin.PinInput.Loudness = ctlPinLoudnessCheckBox.Checked;
                }

                // Recorders must hold an entry for every device name, or this lookup throws.
                cUSoundRecorder recorder = m_hddRecorder.Recorders[device.Name];
                recorder.SetInputPinValue(device, false);
            }
        }

        /// <summary>
        /// Selects the device as MonitorName and queues every Update method, because the quality,
        /// codec, pin and slider contents all depend on the device.
        /// </summary>
        private void ExecuteChangeDevice()
        {
            m_hddRecorder.MonitorName = ctlRecordDeviceComboBox.Text;
            m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateCodecComboBox));
            m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateQualityComboBox));
            m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMainInput));
            m_updater.AddUpdateInfo(new UpdateViewInfo(UpdatePinInput));
        }

        private void ExecuteChangeInputPin()
        {
            if (m_detectableDevices.Count > 0)
            {
                cUDevice device = m_detectableDevices[ctlRecordDeviceComboBox.Text];
                // Records the pin shown in the pin combo as the one that ExecuteInputApply and
                // later code will address.
                device.CurrentInputPin = ctlInputPinComboBox.Text;
            }
        }

        private void ExecuteChangeQuality()
        {
            if (m_detectableDevices.Count > 0)
            {
                cUDevice device = m_detectableDevices[ctlRecordDeviceComboBox.Text];
                // Quality and codec are saved together, so changing either combo stores both.
                device.CurrentQuality = ctlQualityComboBox.Text;
                device.CurrentCodec = ctlCodecComboBox.Text;
                m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateCodecComboBox));
            }
        }

        /// <summary>
        /// Opens the codec's property window with this form's Handle and keeps the returned value
        /// as the copy's CodecQuality. It checks the device count but indexes the codec copies by
        /// the codec combo text.
        /// </summary>
        private void ExecuteCodecQualitySetup()
        {
            if (m_detectableDevices.Count != 0)
            {
                cUCodec codec = m_detectableCodecs[ctlCodecComboBox.Text];
                codec.CodecQuality = cUSoundGraph.OpenCompresserInfo(codec, Handle);
            }
        }

        /// <summary>
        /// Refills three lists for the selected device: its qualities, its input pins and all
        /// codecs. Each list is then set to the device's current choice. If that choice is not in
        /// the list, the DropDownList keeps no matching selection.
        /// </summary>
        private void UpdateQualityComboBox()
        {
            if (m_detectableDevices.Count > 0)
            {
                cUDevice device = m_detectableDevices[ctlRecordDeviceComboBox.Text];

                ctlQualityComboBox.Items.Clear();
                foreach (cUQuality quality in device.Qualities.Values)
                {
                    ctlQualityComboBox.Items.Add(quality.Name);
                }
                ctlQualityComboBox.Text = device.CurrentQuality;

                ctlInputPinComboBox.Items.Clear();
                foreach (cUInputPin inputPin in device.InputPins.Values)
                {
                    ctlInputPinComboBox.Items.Add(inputPin.Name);
                }
                ctlInputPinComboBox.Text = device.CurrentInputPin;

                ctlCodecComboBox.Items.Clear();
                foreach (cUCodec codec in m_detectableCodecs.Values)
                {
                    ctlCodecComboBox.Items.Add(codec.Name);
                }
                ctlCodecComboBox.Text = device.CurrentCodec;
            }
        }

        /// <summary>
        /// Enables the codec property button only when cUSoundGraph reports that the selected codec
        /// has compressor settings.
        /// </summary>
        private void UpdateCodecComboBox()
        {
            if (m_detectableDevices.Count > 0)
            {
                cUDevice device = m_detectableDevices[ctlRecordDeviceComboBox.Text];

                // The codec combo text must be a codec name. Before the combo is filled this
                // lookup would throw, which is why the constructor fills it first.
                cUCodec codec = m_detectableCodecs[ctlCodecComboBox.Text];
                ctlCodecQualityButton.Enabled = (cUSoundGraph.HaveCompresserInfo(codec) != false);
            }
        }

        /// <summary>
        /// Enables each main-input control and its label from the device's availability flags. It
        /// loads only the available values, so disabled bars keep whatever they last showed.
        /// </summary>
        private void UpdateMainInput()
        {
            if (m_detectableDevices.Count > 0)
            {
                cUDevice device = m_detectableDevices[ctlRecordDeviceComboBox.Text];
                ctlMainVolumeTrackBar.Enabled = device.MainInputAvailable.MixLevelAvailable;
                ctlMainPanTrackBar.Enabled = device.MainInputAvailable.PanAvailable;
                ctlMainTrebleTrackBar.Enabled = device.MainInputAvailable.TrebleAvailable;
                ctlMainBassTrackBar.Enabled = device.MainInputAvailable.BassAvailable;
                ctlMainMonoCheckBox.Enabled = device.MainInputAvailable.MonoAvailable;
                ctlMainLoudnessCheckBox.Enabled = device.MainInputAvailable.LoudnessAvailable;

                ctlMainVolumeLabel.Enabled = device.MainInputAvailable.MixLevelAvailable;
                ctlMainPanLabel.Enabled = device.MainInputAvailable.PanAvailable;
                ctlMainTrebleLabel.Enabled = device.MainInputAvailable.TrebleAvailable;
                ctlMainBassLabel.Enabled = device.MainInputAvailable.BassAvailable;

                if (device.MainInputAvailable.MixLevelAvailable)
                {
                    // This is the reverse of ExecuteInputApply's scaling, and the cast truncates.
                    // For example, 0.74 × 20 = 14.8 becomes 14. A result outside the bar's range
                    // makes the Value setter throw.
                    ctlMainVolumeTrackBar.Value = (int)(device.MainInput.MixLevel * ctlMainVolumeTrackBar.Maximum);
                }
                if (device.MainInputAvailable.PanAvailable)
                {
                    ctlMainPanTrackBar.Value = (int)(device.MainInput.Pan * ctlMainPanTrackBar.Maximum);
                }
                if (device.MainInputAvailable.TrebleAvailable)
                {
                    ctlMainTrebleTrackBar.Value = (int)device.MainInput.Treble;
                }
                if (device.MainInputAvailable.BassAvailable)
                {
                    ctlMainBassTrackBar.Value = (int)device.MainInput.Bass;
                }
                if (device.MainInputAvailable.MonoAvailable)
                {
                    ctlMainMonoCheckBox.Checked = device.MainInput.Mono;
                }
                if (device.MainInputAvailable.LoudnessAvailable)
                {
                    ctlMainLoudnessCheckBox.Checked = device.MainInput.Loudness;
                }
            }
        }

        /// <summary>
        /// Does the same as UpdateMainInput for the pin selected in the pin combo. It takes the pin
        /// from the combo text rather than from CurrentInputPin.
        /// </summary>
        private void UpdatePinInput()
        {
            if (m_detectableDevices.Count > 0)
            { 
                cUDevice device = m_detectableDevices[ctlRecordDeviceComboBox.Text];
                cUInputPin inputPin = device.InputPins[ctlInputPinComboBox.Text];
                ctlPinVolumeTrackBar.Enabled = inputPin.InputAvailable.MixLevelAvailable;
                ctlPinPanTrackBar.Enabled = inputPin.InputAvailable.PanAvailable;
                ctlPinTrebleTrackBar.Enabled = inputPin.InputAvailable.TrebleAvailable;
                ctlPinBassTrackBar.Enabled = inputPin.InputAvailable.BassAvailable;
                ctlPinMonoCheckBox.Enabled = inputPin.InputAvailable.MonoAvailable;
                ctlPinLoudnessCheckBox.Enabled = inputPin.InputAvailable.LoudnessAvailable;

                ctlPinVolumeLabel.Enabled = inputPin.InputAvailable.MixLevelAvailable;
                ctlPinPanLabel.Enabled = inputPin.InputAvailable.PanAvailable;
                ctlPinTrebleLabel.Enabled = inputPin.InputAvailable.TrebleAvailable;
                ctlPinBassLabel.Enabled = inputPin.InputAvailable.BassAvailable;

                if (inputPin.InputAvailable.MixLevelAvailable)
                {
                    ctlPinVolumeTrackBar.Value = (int)(inputPin.PinInput.MixLevel * ctlMainVolumeTrackBar.Maximum);
                }
                if (inputPin.InputAvailable.PanAvailable)
                {
                    ctlPinPanTrackBar.Value = (int)(inputPin.PinInput.Pan * ctlMainPanTrackBar.Maximum);
                }
                if (inputPin.InputAvailable.TrebleAvailable)
                {
                    ctlPinTrebleTrackBar.Value = (int)inputPin.PinInput.Treble;
                }
                if (inputPin.InputAvailable.BassAvailable)
                {
                    ctlPinBassTrackBar.Value = (int)inputPin.PinInput.Bass;
                }
                if (inputPin.InputAvailable.MonoAvailable)
                {
                    ctlPinMonoCheckBox.Checked = inputPin.PinInput.Mono;
                }
                if (inputPin.InputAvailable.LoudnessAvailable)
                {
                    ctlPinLoudnessCheckBox.Checked = inputPin.PinInput.Loudness;
                }
            }
        }

        /// <summary>
        /// Ignored while Supress is set, so that filling the device combo in the constructor does
        /// not trigger a device change.
        /// </summary>
        private void ctlRecordDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteChangeDevice();
                m_updater.UpdateView();
            }
        }

        /// <summary>
        /// The button's DialogResult closes the dialog after this handler has copied the edits
        /// back.
        /// </summary>
        private void ctlOKButton_Click(object sender, EventArgs e)
        {
            ExecuteApplyDevice();
            m_updater.UpdateView();
        }

        private void ctlCancelButton_Click(object sender, EventArgs e)
        {
            ExecuteCancelDevice();
            m_updater.UpdateView();
        }

        /// <summary>
        /// TrackBar Scroll is raised by user moves and not by setting Value in code. For that
        /// reason the Scroll handlers have no Supress check.
        /// </summary>
        private void ctlMainVolumeTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        private void ctlMainPanTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        private void ctlMainTrebleTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        private void ctlMainBassTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        /// <summary>
        /// CheckedChanged is also raised when the Update methods set Checked from code, so this
        /// handler acts only while Supress is clear.
        /// </summary>
        private void ctlMainMonoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteInputApply();
                m_updater.UpdateView();
            }
        }

        private void ctlMainLoudnessCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteInputApply();
                m_updater.UpdateView();
            }
        }

        /// <summary>
        /// The order matters here. The first apply saves the bars into the old pin, because
        /// CurrentInputPin still names it. Then the pin switches, UpdatePinInput loads the new
        /// pin's values into the bars, and the second apply sends those values on.
        /// </summary>
        private void ctlInputPinComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteInputApply();
                ExecuteChangeInputPin();
                m_updater.AddUpdateInfo(new UpdateViewInfo(UpdatePinInput));
                m_updater.UpdateView();
                ExecuteInputApply();
            }
        }

        private void ctlPinVolumeTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        private void ctlPinPanTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        private void ctlPinTrebleTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        private void ctlPinBassTrackBar_Scroll(object sender, EventArgs e)
        {
            ExecuteInputApply();
            m_updater.UpdateView();
        }

        private void ctlPinMonoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteInputApply();
                m_updater.UpdateView();
            }
        }

        private void ctlPinLoudnessCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteInputApply();
                m_updater.UpdateView();
            }
        }

        /// <summary>
        /// Both the quality and codec handlers call ExecuteChangeQuality, which stores both
        /// selections and queues the codec-button refresh.
        /// </summary>
        private void ctlQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteChangeQuality();
                m_updater.UpdateView();
            }
        }

        private void ctlCodecComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updater.Supress)
            {
                ExecuteChangeQuality();
                m_updater.UpdateView();
            }
        }

        /// <summary>
        /// After the property window closes, UpdateView runs whatever Update methods are queued.
        /// </summary>
        private void ctlCodecQualityButton_Click(object sender, EventArgs e)
        {
            ExecuteCodecQualitySetup();
            m_updater.UpdateView();
        }
    }
}
