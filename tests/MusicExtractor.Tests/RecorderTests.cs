/*
 * Tests drive cUHddRecorder against devices it finds from WAV files in a temporary folder named by
 * the STUB_AUDIO_DEVICES variable. They cover detection, level monitoring, user recording,
 * fixed-length recording and timer reservations. Every test gets a fresh recorder whose default
 * record folder is a second temporary folder. Waiting goes through Pump, which keeps running
 * Application.DoEvents, so events raised through the message loop can arrive. Recorded AVI files
 * are read back with WaveFiles and compared with the source samples.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// 録音の仕事（デバイスの検出、レベル、録音、予約録音）を cUHddRecorder から
	/// </summary>
	public class RecorderTests : IDisposable
	{
		/// <summary>
		/// Sample rate of the Radio and Tuner tones. Expected sample counts and byte rates are
		/// sized from it.
		/// </summary>
		private const int k_rate = 8000;
		private readonly string m_devices = WaveFiles.NewFolder();
		private readonly string m_records = WaveFiles.NewFolder();
		private readonly cUHddRecorder m_recorder;

		public RecorderTests()
		{
			// 3秒の -6dB の音（ステレオ）と、無音のモノラル
			WaveFiles.Tone(Path.Combine(m_devices, "Radio.wav"), k_rate, 2, 3, 0.5);
			WaveFiles.Tone(Path.Combine(m_devices, "Silent.wav"), 11025, 1, 1, 0);
			WaveFiles.Tone(Path.Combine(m_devices, "Tuner.wav"), k_rate, 2, 3, 0.5);
			// The variable is set before the recorder is constructed. The detection test expects
			// the three device names to match these file names.
			Environment.SetEnvironmentVariable("STUB_AUDIO_DEVICES", m_devices);
			m_recorder = new cUHddRecorder();
			m_recorder.DefaultRecordFolder = m_records;
		}

		public void Dispose()
		{
			// Any user recording is stopped and the monitor emptied before Dispose. The variable
			// is cleared afterwards so later tests start without it.
			m_recorder.StopRecordUser(null);
			m_recorder.MonitorName = string.Empty;
			m_recorder.Dispose();
			Environment.SetEnvironmentVariable("STUB_AUDIO_DEVICES", null);
		}

		/// <summary>
		/// Waits up to the given seconds, running DoEvents every 10 ms, and returns early once done
		/// reports true. A timeout returns quietly, so callers assert their condition again
		/// afterwards.
		/// </summary>
		private static void Pump(double seconds, Func<bool> done = null)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < end && (done == null || !done()))
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		private short[] Recorded(cUHistoryItem item)
		{
			// Reads the sample words of the 00wb chunk inside movi from the history item's AVI
			// file.
			return WaveFiles.Samples(WaveFiles.Chunk(Path.Combine(item.FolderName, item.FileName), "00wb", "movi"));
		}

		[Fact]
		public void DevicesTheirPinsQualitiesAndCodecsAreDetected()
		{
			Assert.Equal(new[] { "Radio", "Silent", "Tuner" }, m_recorder.DetectableDevices.Keys);
			cUDevice radio = m_recorder.DetectableDevices["Radio"];
			Assert.Equal(new[] { "Line In", "Microphone" }, radio.InputPins.Keys);
			Assert.Equal("Line In", radio.CurrentInputPin);
			cUQuality quality = radio.Qualities[radio.CurrentQuality];
			// Stereo 16-bit at 8000 Hz gives 2 channels * 2 bytes * 8000 = 32000 bytes per second,
			// the k_rate * 4 expected here.
			Assert.Equal(new[] { 2, 16, k_rate, k_rate * 4 }, new[] { quality.Channels, quality.BitsPerSample, quality.SamplesPerSec, quality.AvgBytesPerSec });
			Assert.Equal(Properties.Resources.cUSoundGraph_PCMAVIFileName, radio.CurrentCodec);
			Assert.Equal("Radio", m_recorder.DefaultDeviceName);
		}

		[Fact]
		public void LevelMonitorFollowsTheSignalAndFallsBackWhenStopped()
		{
			int[] level = null;
			m_recorder.LevelUpdate += (s, e) => level = (int[])e.Gain.Clone();
			m_recorder.MonitorName = "Radio";
			Assert.Equal("Radio", m_recorder.MonitorName);
			// Waits until the first channel rises above -50. A 0.5 amplitude tone is about -6 dB,
			// which gives the -7 to -5 range checked next.
			Pump(2, () => level != null && level[0] > -50);
			Assert.InRange(level[0], -7, -5);
			Assert.InRange(level[1], -7, -5);
			m_recorder.MonitorName = string.Empty;
			// Emptying the monitor name is expected to raise a final update at once, with -128 on
			// both channels.
			Assert.Equal(new[] { -128, -128 }, level);
		}

		[Fact]
		public void RecordingWritesTheDeviceSamplesToAUniqueFile()
		{
			m_recorder.StartRecordUser("Radio", TimeSpan.FromMinutes(10));
			Pump(1.2);
			m_recorder.StopRecordUser(null);
			m_recorder.StartRecordUser("Radio", TimeSpan.FromMinutes(10));
			Pump(0.5);
			m_recorder.StopRecordUser(null);

			// RecordHistories lists the newest first, so index 1 is the first recording. The
			// second recording got (1) because the first file already existed.
			cUHistoryItem first = m_recorder.RecordHistories[1];
			Assert.Equal(Properties.Resources.fORecorderWindow_defaultFileName + ".avi", first.FileName);
			Assert.Equal(Properties.Resources.fORecorderWindow_defaultFileName + "(1).avi", m_recorder.RecordHistories[0].FileName);
			Assert.False(first.IsRecording);
			short[] source = WaveFiles.Samples(WaveFiles.Chunk(Path.Combine(m_devices, "Radio.wav"), "data"));
			short[] recorded = Recorded(first);
			// Stereo samples are interleaved, so length / 2 counts frames. About 1.2 s of pumping
			// should give 8000 to 12000 frames.
			Assert.InRange(recorded.Length / 2, k_rate * 1.0, k_rate * 1.5);
			// The recording is expected to match the source tone sample for sample from its very
			// beginning.
			Assert.Equal(source.Take(recorded.Length), recorded);
		}

		[Fact]
		public void RecordingForASetLengthStopsByItself()
		{
			Pump(2.5);
			m_recorder.StartRecordUser("Radio", TimeSpan.FromSeconds(2));
			DateTime started = DateTime.Now;
			// Waits up to 6 s for the recording to end by itself. The elapsed time is then
			// expected within 1.9 to 3.5 s around the set 2 s.
			Pump(6, () => !m_recorder.RecordHistories[0].IsRecording);
			Assert.False(m_recorder.RecordHistories[0].IsRecording);
			Assert.InRange((DateTime.Now - started).TotalSeconds, 1.9, 3.5);
			Assert.InRange(Recorded(m_recorder.RecordHistories[0]).Length / 2, k_rate * 1.8, k_rate * 3.2);
		}
	
		[Fact]
		public void TimerReservationRecordsWithItsOwnSettingsAndStopsByItself()
		{
			cUDevice tuner = m_recorder.DetectableDevices["Tuner"];
			string ownQuality = tuner.CurrentQuality;
			string folder = WaveFiles.NewFolder();
			DateTime start = DateTime.Now.AddSeconds(2);
			cUTimerItem item = new cUTimerItem();
			item.IsOn = true;
			item.IsFixday = true;
			item.FixDate = start.Date;
			item.StartTime = start.TimeOfDay;
			item.StopTime = start.TimeOfDay + TimeSpan.FromSeconds(2);
			item.FileName = "ひるの歌謡曲";
			item.FolderName = folder;
			item.DeviceName = "Tuner";
			item.InputPin = "Microphone";
			// Picks a mono 16-bit quality and the Microphone pin for the reservation, while the
			// device itself stays on its own quality and on Line In.
			item.Quality = tuner.Qualities.Values.First(q => q.Channels == 1 && q.BitsPerSample == 16).Name;
			item.Codec = tuner.CurrentCodec;
			m_recorder.TimerReserves.Add(item);
			// 先の予約が二つ（遅い方から）：目覚めは早い方の10分前
			DateTime sooner = DateTime.Today.AddDays(1).AddHours(12);
			// The later day is added first, so the wake time must come from the earliest start and
			// not from list order.
			foreach (DateTime day in new[] { sooner.AddDays(1), sooner })
			{
				m_recorder.TimerReserves.Add(new cUTimerItem { IsOn = true, IsFixday = true, FixDate = day.Date, StartTime = day.TimeOfDay, StopTime = day.TimeOfDay + TimeSpan.FromMinutes(30),
					FileName = "先", FolderName = folder, DeviceName = "Tuner", InputPin = "Line In", Quality = ownQuality, Codec = tuner.CurrentCodec });
			}
			// The coordinators are rebuilt once every reservation is in the list.
			m_recorder.UpdateTimerCoordinator();
			int statuses = 0;
			m_recorder.RecordStatus += (s, e) => statuses++;
			DateTimeEventArgs shutdown = null;
			m_recorder.Shutdown += (s, e) => shutdown = e;

			// Waits for two RecordStatus events and a Shutdown event. Exactly two status events
			// are then asserted for the one recording.
			Pump(10, () => statuses >= 2 && shutdown != null);
			Assert.Equal(2, statuses);
			cUHistoryItem history = m_recorder.RecordHistories[0];
			Assert.Equal(folder, history.FolderName);
			// The timer file name is the item's name, a hyphen, the start date in yyyyMMdd form
			// and .avi.
			Assert.Equal("ひるの歌謡曲-" + start.ToString("yyyyMMdd") + ".avi", history.FileName);
			// A fixed-day reservation is switched off once it has recorded.
			Assert.False(item.IsOn);
			Assert.Equal(sooner.AddMinutes(-10), shutdown.Date);
			byte[] format = WaveFiles.Chunk(Path.Combine(folder, history.FileName), "strf");
			// In the standard wave format layout, the 16-bit value at offset 2 of strf is the
			// channel count, so 1 confirms the mono quality was used.
			Assert.Equal(1, BitConverter.ToInt16(format, 2));
			short[] recorded = Recorded(history);
			Assert.InRange(recorded.Length, k_rate * 1.5, k_rate * 3);
			// Every sample is expected to be zero although the Tuner tone is not silent, which
			// shows the Microphone pin was recorded.
			Assert.All(recorded, v => Assert.Equal(0, v));
			// デバイス自身の設定は元に戻る
			Assert.Equal(ownQuality, tuner.CurrentQuality);
			Assert.Equal("Line In", tuner.CurrentInputPin);
		}

		[Fact]
		public void DeviceDialogShowsAndKeepsEachPinsOwnValues()
		{
			fUDeviceSetupDialog dialog = new fUDeviceSetupDialog(m_recorder);
			// Reads a private instance field of the dialog by name through reflection.
			Func<string, object> field = name => typeof(fUDeviceSetupDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
			TrackBar volume = (TrackBar)field("ctlPinVolumeTrackBar");
			ComboBox pins = (ComboBox)field("ctlInputPinComboBox");
			Assert.Equal("Line In", pins.Text);
			volume.Value = 5;
			// The scroll handler is invoked directly, because setting Value from code does not
			// raise the TrackBar Scroll event.
			typeof(fUDeviceSetupDialog).GetMethod("ctlPinVolumeTrackBar_Scroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { volume, EventArgs.Empty });

			pins.SelectedItem = "Microphone";
			// Switching to Microphone shows that pin's own level at the maximum. The value set for
			// Line In stays on its pin as a 0.25 mix level.
			Assert.Equal(volume.Maximum, volume.Value);
			cUDevice radio = ((Dictionary<string, cUDevice>)field("m_detectableDevices"))["Radio"];
			Assert.Equal(1.0, radio.InputPins["Microphone"].PinInput.MixLevel);
			Assert.Equal(0.25, radio.InputPins["Line In"].PinInput.MixLevel);
			dialog.Dispose();
			m_recorder.MonitorPlay = string.Empty;
		}

		/// <summary>数秒後に始まる予約（始まるまで待つ）</summary>
		private cUTimerItem ReserveAndWaitForStart(bool everyday, int seconds)
		{
			// The start is one second ahead, so the coordinator is set up before it. The caller
			// then waits up to 5 s for IsRecording.
			DateTime start = DateTime.Now.AddSeconds(1);
			cUTimerItem item = new cUTimerItem();
			item.IsOn = true;
			item.IsEveryday = everyday;
			// Everyday and fixed day are set as opposites, and FixDate is filled in either case.
			item.IsFixday = !everyday;
			item.FixDate = start.Date;
			item.StartTime = start.TimeOfDay;
			item.StopTime = start.TimeOfDay + TimeSpan.FromSeconds(seconds);
			item.FileName = "予約";
			item.IsDefaultFolder = true;
			item.FolderName = m_records;
			item.DeviceName = "Tuner";
			item.InputPin = "Line In";
			item.Quality = m_recorder.DetectableDevices["Tuner"].CurrentQuality;
			item.Codec = m_recorder.DetectableDevices["Tuner"].CurrentCodec;
			m_recorder.TimerReserves.Add(item);
			m_recorder.UpdateTimerCoordinator();
			Pump(5, () => item.IsRecording);
			Assert.True(item.IsRecording);
			return item;
		}

		[Fact]
		public void UserRecordingDuringATimerRecordingKeepsOneCoordinator()
		{
			cUTimerItem item = ReserveAndWaitForStart(false, 2);
			// A user recording on Radio starts while the timer recording on Tuner runs.
			m_recorder.StartRecordUser("Radio", TimeSpan.FromMinutes(10));
			// The 2 s reservation is expected to end by its own time while the Radio recording
			// goes on.
			Pump(5, () => !item.IsRecording);
			Assert.False(item.IsRecording);

			// The test passes as long as this rebuild completes without an exception.
			m_recorder.UpdateTimerCoordinator();
		}

		[Fact]
		public void EditingReservationsWhileOneRecordsKeepsThatRecording()
		{
			cUTimerItem item = ReserveAndWaitForStart(true, 3);
			Pump(0.5);
			// The coordinators are rebuilt half a second into an everyday recording.
			m_recorder.UpdateTimerCoordinator();
			Pump(5, () => !item.IsRecording);
			Pump(1.5);

			// Single also checks that the rebuild did not start a second Tuner recording. A range
			// of 2.5 to 4 s of frames covers the 3 s length.
			cUHistoryItem history = m_recorder.RecordHistories.Single(h => h.DeviceName == "Tuner");
			Assert.InRange(Recorded(history).Length / 2, k_rate * 2.5, k_rate * 4);
		}
	}
}
