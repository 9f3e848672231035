/*
 * Converts an audio source file by running a DirectShow graph built with the base class helpers.
 * The graph has a source, a PCM format change, a sample grabber, a gain filter, an infinite tee, a
 * null renderer and, when a codec is given, that codec's filters. Callers construct the object,
 * may call SetRange and SetGainFilter, then call Start, which runs the graph to its end while
 * pumping messages. BufferCB records each sample's time, and a one-second timer turns that time
 * into a percentage of the chosen range for the Percentage event.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged.ComHelpers;
using System.Timers;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.DMO;

namespace MusicExtractor
{
	internal class cUSoundExtractor : cUSoundGraph, IDisposable
	{
		/// <summary>
		/// Parameter indices passed to the gain filter's IMediaParams.SetParam, one for each
		/// setting in SetGainFilter.
		/// </summary>
		private const int k_normalizeOnOff = 0;

		private const int k_normalizeGain = 1;

		private const int k_fadeInOnOff = 2;

		private const int k_fadeOutOnOff = 3;

		private const int k_fadeInLengthTime = 4;

		private const int k_fadeOutStartTime = 5;

		private const int k_fadeOutLengthTime = 6;

		private PercentageEventHandler m_percentageEvent;

		/// <summary>
		/// Hidden form used as the timer's SynchronizingObject, so Elapsed is marshaled to the
		/// thread that created this object.
		/// </summary>
		private Form m_synchronizingObject = new Form();

		private System.Timers.Timer m_percentageTimer = new System.Timers.Timer();

		/// <summary>
		/// Length and start of the range set by SetRange; both stay zero if SetRange is never
		/// called.
		/// </summary>
		private TimeSpan m_deltaTime;

		private TimeSpan m_offsetTime;

		/// <summary>
		/// Latest sample time from BufferCB, in seconds, read by CacluratePercentage.
		/// </summary>
		private double m_sampleTime;

		protected IMediaControl m_mediaControl;

		protected IMediaSeeking m_mediaSeeking;

		protected IMediaFilter m_mediaFilter;

		protected IMediaEvent m_mediaEvent;

		public event PercentageEventHandler Percentage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_percentageEvent = (PercentageEventHandler)Delegate.Combine(m_percentageEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_percentageEvent = (PercentageEventHandler)Delegate.Remove(m_percentageEvent, value);
			}
		}

		public cUSoundExtractor(string filePath, cUCodec codec)
		{
			// Creating graphics forces the hidden form's window handle to exist, which the timer
			// needs in order to marshal Elapsed calls.
			m_synchronizingObject.CreateGraphics().Dispose();
			m_percentageTimer.Elapsed += new ElapsedEventHandler(m_percentageTimer_Elapsed);
			m_percentageTimer.SynchronizingObject = m_synchronizingObject;
			m_percentageTimer.AutoReset = true;
			m_percentageTimer.Interval = 1000.0;
			m_percentageTimer.Enabled = false;
			CreateSourceFilter(filePath);
			ChangeFileQualityForPCM();
			InsertGrabberFilter();
			InsertGainFilter();
			InsertInfTeeFilter();
			ReplaceNullRenderFilter();
			if (codec != null)
			{
				AddFilterByCodec(codec);
			}
			cUSoundGraph.DebugDisplayForFilterStructer(FilterGraph);
			m_mediaControl = FilterGraph as IMediaControl;
			m_mediaEvent = FilterGraph as IMediaEvent;
			m_mediaSeeking = FilterGraph as IMediaSeeking;
			m_mediaFilter = FilterGraph as IMediaFilter;
			// A null sync source removes the reference clock, so samples are not held back to
			// playback speed.
			int hr = m_mediaFilter.SetSyncSource(null);
			DsError.ThrowExceptionForHR(hr);
		}

		private void m_percentageTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			CacluratePercentage();
		}

		protected virtual void CacluratePercentage()
		{
			// Percentage of the range covered so far: with a range of 10 s to 70 s and a sample
			// time of 40 s, (40 − 10) × 100 / 60 = 50.
			RaisePercentageEvent((int)((m_sampleTime - m_offsetTime.TotalSeconds) * 100.0 / m_deltaTime.TotalSeconds));
		}

		protected void RaisePercentageEvent(int percentage)
		{
			if (m_percentageEvent != null)
			{
				m_percentageEvent(this, new PercentageEventArgs(percentage));
			}
		}

		public void SetRange(long startNanoSec, long stopNanoSec)
		{
			// Without an IMediaSeeking interface, neither the range nor the percentage base
			// changes.
			if (m_mediaSeeking != null)
			{
				int hr = 0;
				// MediaTime positions are in 100-nanosecond units, so the conversions below divide
				// by 10,000,000.
				hr = m_mediaSeeking.SetTimeFormat(TimeFormat.MediaTime);
				DsError.ThrowExceptionForHR(hr);
				DsLong start = new DsLong(startNanoSec);
				DsLong stop = new DsLong(stopNanoSec);
				hr = m_mediaSeeking.SetPositions(start, AMSeekingSeekingFlags.AbsolutePositioning, stop, AMSeekingSeekingFlags.AbsolutePositioning);
				DsError.ThrowExceptionForHR(hr);
				// For example, a start of 100,000,000 and a stop of 700,000,000 give an offset of
				// 10 s and a delta of 60 s.
				m_deltaTime = TimeSpan.FromSeconds((stopNanoSec - startNanoSec) / 10000000.0);
				m_offsetTime = TimeSpan.FromSeconds(startNanoSec / 10000000.0);
			}
		}

		public void Start(string extractPath)
		{
			int hr = 0;
			// A null path keeps whatever output file name the graph already has; otherwise an
			// existing file at the path is deleted before the new name is set.
			if (extractPath != null)
			{
				if (File.Exists(extractPath))
				{
					File.Delete(extractPath);
				}
				SetOutputFileName(extractPath);
			}
			if (m_mediaControl != null)
			{
				hr = m_mediaControl.Run();
				DsError.ThrowExceptionForHR(hr);
				// The percentage timer ticks only between Run and the Stop below.
				m_percentageTimer.Enabled = true;
				do
				{
					Application.DoEvents();
					EventCode evCode;
					// Waits in 100 ms slices with DoEvents between them, so the form-marshaled
					// timer can fire. The loop repeats while the wait returns this HRESULT, ends
					// on any other result, and the graph is then stopped.
					hr = m_mediaEvent.WaitForCompletion(100, out evCode);
				}
				while (hr == unchecked((int)0x80004004));
				Stop();
			}
		}

		public void Stop()
		{
			m_percentageTimer.Enabled = false;
			if (m_mediaControl != null)
			{
				int hr = m_mediaControl.Stop();
				DsError.ThrowExceptionForHR(hr);
			}
		}

		public void SetGainFilter(bool normalizeOnOff, float normalizeGain, bool fadeInOnOff, bool fadeOutOnOff, int fadeInLengthTime, int fadeOutStartTime, int fadeOutLengthTime)
		{
			// One MPData value is reused for all seven parameters, with only the field matching
			// each parameter's type set before each SetParam call. If the gain filter lacks
			// IMediaParams, nothing is set.
			MPData data = default(MPData);
			IMediaParams gainMediaParams = GainFilter as IMediaParams;
			if (gainMediaParams != null)
			{
				data.vBool = normalizeOnOff;
				gainMediaParams.SetParam(k_normalizeOnOff, data);
				data.vFloat = normalizeGain;
				gainMediaParams.SetParam(k_normalizeGain, data);
				data.vBool = fadeInOnOff;
				gainMediaParams.SetParam(k_fadeInOnOff, data);
				data.vBool = fadeOutOnOff;
				gainMediaParams.SetParam(k_fadeOutOnOff, data);
				data.vInt = fadeInLengthTime;
				gainMediaParams.SetParam(k_fadeInLengthTime, data);
				data.vInt = fadeOutStartTime;
				gainMediaParams.SetParam(k_fadeOutStartTime, data);
				data.vInt = fadeOutLengthTime;
				gainMediaParams.SetParam(k_fadeOutLengthTime, data);
			}
		}

		/// <summary>
		/// Releases the base references first, then each graph interface, nulling each so a second
		/// call skips it.
		/// </summary>
		protected override void ReleaseAllReference()
		{
			base.ReleaseAllReference();
			if (m_mediaControl != null)
			{
				ComInterfaceWrapper.ReleaseComObject(m_mediaControl);
				m_mediaControl = null;
			}
			if (m_mediaSeeking != null)
			{
				ComInterfaceWrapper.ReleaseComObject(m_mediaSeeking);
				m_mediaSeeking = null;
			}
			if (m_mediaFilter != null)
			{
				ComInterfaceWrapper.ReleaseComObject(m_mediaFilter);
				m_mediaFilter = null;
			}
			if (m_mediaEvent != null)
			{
				ComInterfaceWrapper.ReleaseComObject(m_mediaEvent);
				m_mediaEvent = null;
			}
		}

		/// <summary>
		/// Disposes the base graph, then the hidden form, and detaches the timer so no more Elapsed
		/// calls reach this object.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			m_synchronizingObject.Dispose();
			m_synchronizingObject = null;
			m_percentageTimer.Enabled = false;
			m_percentageTimer.SynchronizingObject = null;
			m_percentageTimer.Elapsed -= new ElapsedEventHandler(m_percentageTimer_Elapsed);
		}

		/// <summary>
		/// Only stores the sample time for the percentage; the buffer itself is not read, and 0 is
		/// returned.
		/// </summary>
		protected override int BufferCB(double sampleTime, IntPtr pBuffer, int bufferLen)
		{
			m_sampleTime = sampleTime;
			return 0;
		}
	}
}
