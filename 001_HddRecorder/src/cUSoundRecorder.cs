/*
 * Drives a capture device through three features: live listening ("sound"), level metering and
 * recording. Their allowed combinations are the six RecordMode states. Each public Start/Stop
 * method switches on the current mode, stops or rebuilds a DirectShow graph through the base class
 * helpers, and moves to the new mode; a call that does not fit the current mode does nothing.
 * RecordGraph, LevelGraph and SoundGraph each build and run a graph at the device's current
 * quality, and BufferCB turns every grabbed buffer into per-channel peak levels. A 250 ms timer,
 * marshaled through a hidden form, reports those levels through LevelUpdate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged.ComHelpers;
using System.Windows.Forms;
using System.Timers;
using DirectShowLib;

namespace MusicExtractor
{
	internal class cUSoundRecorder : cUSoundGraph, IDisposable
	{
		/// <summary>
		/// No state has sound without level, so starting sound also starts metering, and stopping
		/// level also stops sound.
		/// </summary>
		private enum RecordMode
		{
			NoSoundNoLevelNoRecord = 0,
			NoSoundNoLevelRecord = 1,
			NoSoundLevelNoRecord = 2,
			NoSoundLevelRecord = 3,
			SoundLevelNoRecord = 4,
			SoundLevelRecord = 5
		}

		private LevelUpdateEventHandler m_levelUpdate;

		private Form m_synchronizingObject = new Form();

		private System.Timers.Timer m_levelUpdateTimer = new System.Timers.Timer();

		/// <summary>
		/// Per-channel peak levels in decibels relative to the format's full scale, first channel
		/// then second; -128 is the silence value used while metering is off.
		/// </summary>
		private int[] m_level = new int[2]
		{
			-128,
			-128
		};

		private RecordMode m_recordMode;

		private cUDevice _device;

		private double m_sampleTime;

		/// <summary>
		/// Saved renderer volume. IBasicAudio volume runs from 0 (full) down to -10000 (silent) in
		/// hundredths of a decibel, so the starting value 1 means nothing has been saved yet.
		/// </summary>
		private int m_volume = 1;

		/// <summary>
		/// Control of the running graph; null means no graph is running, and StopGraph relies on
		/// that.
		/// </summary>
		private IMediaControl m_mediaControl;

		public event LevelUpdateEventHandler LevelUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_levelUpdate = (LevelUpdateEventHandler)Delegate.Combine(m_levelUpdate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_levelUpdate = (LevelUpdateEventHandler)Delegate.Remove(m_levelUpdate, value);
			}
		}

		public cUDevice Device => _device;

		public cUSoundRecorder(cUDevice device)
		{
			_device = device;
			// Creating graphics forces the hidden form's handle to exist, so the timer can marshal
			// Elapsed onto this thread.
			m_synchronizingObject.CreateGraphics().Dispose();
			m_levelUpdateTimer.Elapsed += new ElapsedEventHandler(m_levelUpdateTimer_Elapsed);
			m_levelUpdateTimer.SynchronizingObject = m_synchronizingObject;
			m_levelUpdateTimer.AutoReset = true;
			m_levelUpdateTimer.Interval = 250.0;
			m_levelUpdateTimer.Enabled = false;
		}

		public bool RecordStatus()
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundNoLevelNoRecord:
			case RecordMode.NoSoundLevelNoRecord:
			case RecordMode.SoundLevelNoRecord:
				return false;
			case RecordMode.NoSoundNoLevelRecord:
			case RecordMode.NoSoundLevelRecord:
			case RecordMode.SoundLevelRecord:
				return true;
			default:
				return false;
			}
		}

		public bool LevelStatus()
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundNoLevelNoRecord:
			case RecordMode.NoSoundNoLevelRecord:
				return false;
			case RecordMode.NoSoundLevelNoRecord:
			case RecordMode.NoSoundLevelRecord:
			case RecordMode.SoundLevelNoRecord:
			case RecordMode.SoundLevelRecord:
				return true;
			default:
				return false;
			}
		}

		public bool SoundStatus()
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundNoLevelNoRecord:
			case RecordMode.NoSoundNoLevelRecord:
			case RecordMode.NoSoundLevelNoRecord:
			case RecordMode.NoSoundLevelRecord:
				return false;
			case RecordMode.SoundLevelNoRecord:
			case RecordMode.SoundLevelRecord:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Builds a capture filter only to apply the device's input pin setting, then releases the
		/// graph references.
		/// </summary>
		public void ApplyInputPin(bool copy)
		{
			CreateCaptureFilter(_device.Name);
			SetInputPinValue(_device, copy);
			ReleaseAllReference();
		}

		/// <summary>
		/// Recording starts only from the three not-recording states. From the silent states the
		/// renderer is muted right after the graph runs, so the recording graph plays nothing; from
		/// SoundLevelNoRecord it stays audible. A running level timer is left on.
		/// </summary>
		public void StartRecord(string renderFilePath, cUCodec codec)
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundNoLevelNoRecord:
				RecordGraph(renderFilePath, codec);
				StopRenderFilter();
				m_recordMode = RecordMode.NoSoundNoLevelRecord;
				break;
			case RecordMode.NoSoundLevelNoRecord:
				StopGraph();
				RecordGraph(renderFilePath, codec);
				StopRenderFilter();
				m_recordMode = RecordMode.NoSoundLevelRecord;
				break;
			case RecordMode.SoundLevelNoRecord:
				StopGraph();
				RecordGraph(renderFilePath, codec);
				m_recordMode = RecordMode.SoundLevelRecord;
				break;
			}
		}

		/// <summary>
		/// After recording stops, the graph for the features still on is rebuilt: none, level-only
		/// or sound.
		/// </summary>
		public void StopRecord()
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundNoLevelRecord:
				StopGraph();
				m_recordMode = RecordMode.NoSoundNoLevelNoRecord;
				break;
			case RecordMode.NoSoundLevelRecord:
				StopGraph();
				LevelGraph();
				m_recordMode = RecordMode.NoSoundLevelNoRecord;
				break;
			case RecordMode.SoundLevelRecord:
				StopGraph();
				SoundGraph();
				m_recordMode = RecordMode.SoundLevelNoRecord;
				break;
			}
		}

		/// <summary>
		/// While recording, sound is turned on by restoring the renderer's volume rather than by
		/// rebuilding the graph. From NoSoundLevelNoRecord the timer is already running, so only
		/// the graph is swapped.
		/// </summary>
		public void StartSound()
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundNoLevelNoRecord:
				SoundGraph();
				LevelStart();
				m_recordMode = RecordMode.SoundLevelNoRecord;
				break;
			case RecordMode.NoSoundNoLevelRecord:
				StartRenderFilter();
				LevelStart();
				m_recordMode = RecordMode.SoundLevelRecord;
				break;
			case RecordMode.NoSoundLevelNoRecord:
				StopGraph();
				SoundGraph();
				m_recordMode = RecordMode.SoundLevelNoRecord;
				break;
			case RecordMode.NoSoundLevelRecord:
				StartRenderFilter();
				m_recordMode = RecordMode.SoundLevelRecord;
				break;
			}
		}

		/// <summary>
		/// While recording, sound is turned off by muting the renderer so the recording graph keeps
		/// running; otherwise the graph is rebuilt as level-only.
		/// </summary>
		public void StopSound()
		{
			switch (m_recordMode)
			{
			case RecordMode.SoundLevelNoRecord:
				StopGraph();
				LevelGraph();
				m_recordMode = RecordMode.NoSoundLevelNoRecord;
				break;
			case RecordMode.SoundLevelRecord:
				StopRenderFilter();
				m_recordMode = RecordMode.NoSoundLevelRecord;
				break;
			}
		}

		/// <summary>
		/// Level starts only from a no-sound state. While recording, only the timer is started,
		/// because the recording graph already has the grabber.
		/// </summary>
		public void StartLevel()
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundNoLevelNoRecord:
				LevelGraph();
				LevelStart();
				m_recordMode = RecordMode.NoSoundLevelNoRecord;
				break;
			case RecordMode.NoSoundNoLevelRecord:
				LevelStart();
				m_recordMode = RecordMode.NoSoundLevelRecord;
				break;
			}
		}

		/// <summary>
		/// Stopping level also stops sound; an active recording continues with a muted renderer.
		/// </summary>
		public void StopLevel()
		{
			switch (m_recordMode)
			{
			case RecordMode.NoSoundLevelNoRecord:
				StopGraph();
				LevelStop();
				m_recordMode = RecordMode.NoSoundNoLevelNoRecord;
				break;
			case RecordMode.NoSoundLevelRecord:
				LevelStop();
				m_recordMode = RecordMode.NoSoundNoLevelRecord;
				break;
			case RecordMode.SoundLevelNoRecord:
				StopGraph();
				LevelStop();
				m_recordMode = RecordMode.NoSoundNoLevelNoRecord;
				break;
			case RecordMode.SoundLevelRecord:
				StopRenderFilter();
				LevelStop();
				m_recordMode = RecordMode.NoSoundNoLevelRecord;
				break;
			}
		}

		/// <summary>
		/// Acts only when the AfterMonitor setting is on, since otherwise RecordGraph has replaced
		/// the renderer. The saved volume is put back only if it is a real level (≤ 0); for
		/// example, -500 saved by StopRenderFilter is restored.
		/// </summary>
		private void StartRenderFilter()
		{
			if (!Properties.Settings.Default.AfterMonitor)
			{
				return;
			}
			int hr = 0;
			hr = FilterGraph.FindFilterByName(k_defaultRenderFilterName, out var filter);
			DsError.ThrowExceptionForHR(hr);
			if (m_volume <= 0)
			{
				IBasicAudio basicAudio = filter as IBasicAudio;
				hr = basicAudio.put_Volume(m_volume);
				DsError.ThrowExceptionForHR(hr);
			}
			ComInterfaceWrapper.ReleaseComObject(filter);
		}

		/// <summary>
		/// Saves the current volume into m_volume, then sets -10000, the silent end of the
		/// IBasicAudio range.
		/// </summary>
		private void StopRenderFilter()
		{
			if (!Properties.Settings.Default.AfterMonitor)
			{
				return;
			}
			int hr = 0;
			hr = FilterGraph.FindFilterByName(k_defaultRenderFilterName, out var filter);
			DsError.ThrowExceptionForHR(hr);
			IBasicAudio basicAudio = filter as IBasicAudio;
			hr = basicAudio.get_Volume(out m_volume);
			DsError.ThrowExceptionForHR(hr);
			hr = basicAudio.put_Volume(-10000);
			DsError.ThrowExceptionForHR(hr);
			ComInterfaceWrapper.ReleaseComObject(filter);
		}

		/// <summary>
		/// Stops and forgets the running graph; with no graph, it does nothing.
		/// </summary>
		private void StopGraph()
		{
			if (m_mediaControl != null)
			{
				int hr = m_mediaControl.Stop();
				DsError.ThrowExceptionForHR(hr);
				m_mediaControl = null;
			}
		}

		/// <summary>
		/// Builds capture at the device's current quality, then the grabber for levels, the tee,
		/// the codec's filters and the output file. With AfterMonitor off, a null renderer replaces
		/// the audible one; with it on, callers mute or unmute the renderer instead.
		/// </summary>
		private void RecordGraph(string renderFilePath, cUCodec codec)
		{
			int hr = 0;
			cUQuality quality = _device.Qualities[_device.CurrentQuality];
			CreateCaptureFilter(_device.Name);
			SetQualityCaptureFilter(quality);
			InsertGrabberFilter();
			InsertInfTeeFilter();
			AddFilterByCodec(codec);
			SetOutputFileName(renderFilePath);
			if (!Properties.Settings.Default.AfterMonitor)
			{
				ReplaceNullRenderFilter();
			}
			cUSoundGraph.DebugDisplayForFilterStructer(FilterGraph);
			m_mediaControl = FilterGraph as IMediaControl;
			if (m_mediaControl != null)
			{
				hr = m_mediaControl.Run();
				DsError.ThrowExceptionForHR(hr);
			}
		}

		/// <summary>
		/// Same capture and grabber as the recording graph, ending in a null renderer, so levels
		/// are measured with nothing heard.
		/// </summary>
		private void LevelGraph()
		{
			int hr = 0;
			cUQuality quality = _device.Qualities[_device.CurrentQuality];
			CreateCaptureFilter(_device.Name);
			SetQualityCaptureFilter(quality);
			InsertGrabberFilter();
			ReplaceNullRenderFilter();
			cUSoundGraph.DebugDisplayForFilterStructer(FilterGraph);
			m_mediaControl = FilterGraph as IMediaControl;
			if (m_mediaControl != null)
			{
				hr = m_mediaControl.Run();
				DsError.ThrowExceptionForHR(hr);
			}
		}

		/// <summary>
		/// Capture and grabber only, keeping the normal renderer so the input is heard.
		/// </summary>
		private void SoundGraph()
		{
			int hr = 0;
			cUQuality quality = _device.Qualities[_device.CurrentQuality];
			CreateCaptureFilter(_device.Name);
			SetQualityCaptureFilter(quality);
			InsertGrabberFilter();
			cUSoundGraph.DebugDisplayForFilterStructer(FilterGraph);
			m_mediaControl = FilterGraph as IMediaControl;
			if (m_mediaControl != null)
			{
				hr = m_mediaControl.Run();
				DsError.ThrowExceptionForHR(hr);
			}
		}

		private void LevelStart()
		{
			m_levelUpdateTimer.Enabled = true;
		}

		/// <summary>
		/// Resets both channels to -128 and raises one last LevelUpdate, so listeners show silence.
		/// </summary>
		private void LevelStop()
		{
			m_levelUpdateTimer.Enabled = false;
			m_level = new int[2]
			{
				-128,
				-128
			};
			if (m_levelUpdate != null)
			{
				m_levelUpdate(this, new LevelUpdateEventArgs(m_sampleTime, m_level));
			}
		}

		/// <summary>
		/// Runs on the hidden form's thread and reports the latest values written by BufferCB.
		/// </summary>
		private void m_levelUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (m_levelUpdate != null)
			{
				m_levelUpdate(this, new LevelUpdateEventArgs(m_sampleTime, m_level));
			}
		}

		protected override void ReleaseAllReference()
		{
			base.ReleaseAllReference();
			if (m_mediaControl != null)
			{
				ComInterfaceWrapper.ReleaseComObject(m_mediaControl);
				m_mediaControl = null;
			}
		}

		protected override int BufferCB(double sampleTime, IntPtr pBuffer, int bufferLen)
		{
			// Bytes per sample of one channel: 16-bit stereo has nBlockAlign 4 and 2 channels,
			// giving 2. numBufferElements counts samples across all channels.
			int byteWidth = base.WaveFormat.nBlockAlign / base.WaveFormat.nChannels;
			int numBufferElements = bufferLen / byteWidth;
			// A width other than 1, 2 or 4 matches no case below, so every peak stays 0 and is
			// stored as 0.
			int[] peak = new int[base.WaveFormat.nChannels];
			switch (byteWidth)
			{
			case 1:
			{
				byte[] buf = new byte[numBufferElements];
				Marshal.Copy(pBuffer, buf, 0, numBufferElements);
				// Peaks start from the first frame; then every interleaved frame is scanned
				// channel by channel.
				for (int i = 0; i < base.WaveFormat.nChannels; i++)
				{
					// 8-bit PCM is unsigned and centered on 128, so the distance from 128 is the
					// amplitude.
					peak[i] = Math.Abs(buf[i] - 128);
				}
				for (int sampleIdx = 0; sampleIdx < numBufferElements; sampleIdx += base.WaveFormat.nChannels)
				{
					for (int chanIdx = 0; chanIdx < base.WaveFormat.nChannels; chanIdx++)
					{
						int val = Math.Abs(buf[sampleIdx + chanIdx] - 128);
						peak[chanIdx] = Math.Max(peak[chanIdx], val);
					}
				}
				for (int i = 0; i < base.WaveFormat.nChannels; i++)
				{
					if (peak[i] > 0)
					{
						// A peak of 64 gives 20·log10(64/127) ≈ -5.95, truncated to -5; a zero
						// peak is treated as 1, giving -42.
						peak[i] = (int)(20.0 * Math.Log10((double)peak[i] / sbyte.MaxValue));
					}
					else
					{
						peak[i] = (int)(20.0 * Math.Log10(1.0 / sbyte.MaxValue));
					}
				}
				break;
			}
			case 2:
			{
				short[] buf = new short[numBufferElements];
				Marshal.Copy(pBuffer, buf, 0, numBufferElements);
				for (int i = 0; i < base.WaveFormat.nChannels; i++)
				{
					peak[i] = Math.Abs((int)buf[i]);
				}
				for (int sampleIdx = 0; sampleIdx < numBufferElements; sampleIdx += base.WaveFormat.nChannels)
				{
					for (int chanIdx = 0; chanIdx < base.WaveFormat.nChannels; chanIdx++)
					{
						int val = Math.Abs((int)buf[sampleIdx + chanIdx]);
						peak[chanIdx] = Math.Max(peak[chanIdx], val);
					}
				}
				for (int i = 0; i < base.WaveFormat.nChannels; i++)
				{
					if (peak[i] > 0)
					{
						// A peak of 16384 gives 20·log10(16384/32767) ≈ -6.02, truncated to -6; a
						// zero peak gives about -90.3, stored as -90.
						peak[i] = (int)(20.0 * Math.Log10((double)peak[i] / short.MaxValue));
					}
					else
					{
						peak[i] = (int)(20.0 * Math.Log10(1.0 / short.MaxValue));
					}
				}
				break;
			}
			case 4:
			{
				int[] buf = new int[numBufferElements];
				Marshal.Copy(pBuffer, buf, 0, numBufferElements);
				for (int i = 0; i < base.WaveFormat.nChannels; i++)
				{
					// The absolute value is taken as long so int.MinValue does not overflow, then
					// clamped to int.MaxValue.
					peak[i] = (int)Math.Min(Math.Abs((long)buf[i]), int.MaxValue);
				}
				for (int sampleIdx = 0; sampleIdx < numBufferElements; sampleIdx += base.WaveFormat.nChannels)
				{
					for (int chanIdx = 0; chanIdx < base.WaveFormat.nChannels; chanIdx++)
					{
						int val = (int)Math.Min(Math.Abs((long)buf[sampleIdx + chanIdx]), int.MaxValue);
						peak[chanIdx] = Math.Max(peak[chanIdx], val);
					}
				}
				for (int i = 0; i < base.WaveFormat.nChannels; i++)
				{
					if (peak[i] > 0)
					{
						peak[i] = (int)(20.0 * Math.Log10((double)peak[i] / int.MaxValue));
					}
					else
					{
						// A zero peak gives 20·log10(1/2147483647) ≈ -186.6, stored as -186.
						peak[i] = (int)(20.0 * Math.Log10(1.0 / int.MaxValue));
					}
				}
				break;
			}
			}
			m_sampleTime = sampleTime;
			// A mono source fills both channels with the same value; with more than two channels,
			// only the first two are kept.
			if (peak.Length == 1)
			{
				m_level[0] = peak[0];
				m_level[1] = peak[0];
			}
			else if (peak.Length > 1)
			{
				m_level[0] = peak[0];
				m_level[1] = peak[1];
			}
			return 0;
		}

		/// <summary>
		/// Disposes the base graph and the hidden form, then stops and detaches the level timer and
		/// drops it last.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			m_synchronizingObject.Dispose();
			m_synchronizingObject = null;
			m_levelUpdateTimer.Enabled = false;
			m_levelUpdateTimer.SynchronizingObject = null;
			m_levelUpdateTimer.Elapsed -= new ElapsedEventHandler(m_levelUpdateTimer_Elapsed);
			m_levelUpdateTimer = null;
		}
	}
}
