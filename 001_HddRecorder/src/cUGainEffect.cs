/*
 * A DirectX media object that scales 16-bit PCM samples in place. SetInputType accepts only 16-bit
 * PCM with at least one channel and records the rate and channel count that Process depends on, so
 * it must be called first. SetParam stores the gain and fade settings, and Flush restarts the
 * frame count. Process computes one factor per frame, applies it to every channel with clamping
 * and advances the frame position.
 */
using System;
using System.Runtime.InteropServices;
using DirectShowLib;
using DirectShowLib.DMO;

namespace MusicExtractor
{
	/// <summary>
	/// MusicExtractor.Gain エフェクト（ノーマライズのゲインとフェードイン・フェードアウト、16bit PCM）
	/// </summary>
	/// <remarks>
	/// パラメータは cUSoundExtractor.SetGainFilter が設定する。
	/// 0:ノーマライズする 1:ゲイン(倍率) 2:フェードインする 3:フェードアウトする
	/// 4:フェードイン長 5:フェードアウト開始 6:フェードアウト長（4～6 は 0.1秒単位、範囲の先頭から）
	/// 時間は再生開始（Flush）後の最初のサンプルから数える。
	/// </remarks>
	[Guid("5BDCF3FA-1AD0-4d5e-A005-045484891871")]
	public class cUGainEffect : IMediaObject, IMediaObjectInPlace, IMediaParams
	{
		private const int DMO_E_TYPE_NOT_ACCEPTED = unchecked((int)0x80040204);
		private const int E_INVALIDARG = unchecked((int)0x80070057);

		private bool m_normalize;
		private float m_gain = 1.0f;
		private bool m_fadeIn;
		private bool m_fadeOut;
		private int m_fadeInLength;
		private int m_fadeOutStart;
		private int m_fadeOutLength;

		private int m_samplesPerSec;
		private int m_channels;
		private long m_position;

		public int SetInputType(int dwInputStreamIndex, AMMediaType pmt, DMOSetType dwFlags)
		{
			if (pmt == null || pmt.formatPtr == IntPtr.Zero || pmt.subType != MediaSubType.PCM)
			{
				return DMO_E_TYPE_NOT_ACCEPTED;
			}
			WaveFormatEx format = new WaveFormatEx();
			Marshal.PtrToStructure(pmt.formatPtr, format);
			if (format.wFormatTag != 1 || format.wBitsPerSample != 16 || format.nChannels < 1)
			{
				return DMO_E_TYPE_NOT_ACCEPTED;
			}
			m_samplesPerSec = format.nSamplesPerSec;
			m_channels = format.nChannels;
			return 0;
		}

		public int Flush()
		{
			m_position = 0;
			return 0;
		}

		public int Process(int ulSize, IntPtr pData, long refTimeStart, DMOInplaceProcess dwFlags)
		{
			// The byte count is divided into frames, e.g. 4000 bytes in stereo gives 1000 frames;
			// any trailing partial frame is left untouched.
			int frames = ulSize / 2 / m_channels;
			short[] samples = new short[frames * m_channels];
			Marshal.Copy(pData, samples, 0, samples.Length);
			for (int frame = 0; frame < frames; frame++)
			{
				double factor = Factor(m_position + frame);
				for (int channel = 0; channel < m_channels; channel++)
				{
					int index = frame * m_channels + channel;
					// The result is rounded and clamped to the short range, e.g. 20000 times 2.0
					// gives 32767.
					samples[index] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(samples[index] * factor)));
				}
			}
			Marshal.Copy(samples, 0, pData, samples.Length);
			m_position += frames;
			return 0;
		}

		/// <summary>
		/// フレーム位置の倍率（ノーマライズ×フェードイン×フェードアウト、直線）
		/// </summary>
		private double Factor(long position)
		{
			double factor = m_normalize ? m_gain : 1.0;
			// unit is the number of frames in a tenth of a second, e.g. 4410 at 44100 Hz.
			double unit = m_samplesPerSec / 10.0;
			if (m_fadeIn && position < m_fadeInLength * unit)
			{
				// A linear ramp from 0, e.g. length 20 at 44100 Hz spans 88200 frames, so frame
				// 44100 gets 0.5.
				factor *= position / (m_fadeInLength * unit);
			}
			if (m_fadeOut && position >= m_fadeOutStart * unit)
			{
				double length = m_fadeOutLength * unit;
				// A zero fade-out length silences everything from the start point; past the end
				// the factor is clamped to 0.
				factor *= length <= 0 ? 0.0 : Math.Max(0.0, 1.0 - (position - m_fadeOutStart * unit) / length);
			}
			return factor;
		}

		public int SetParam(int dwParamIndex, MPData value)
		{
			switch (dwParamIndex)
			{
				case 0: m_normalize = value.vBool; break;
				case 1: m_gain = value.vFloat; break;
				case 2: m_fadeIn = value.vBool; break;
				case 3: m_fadeOut = value.vBool; break;
				case 4: m_fadeInLength = value.vInt; break;
				case 5: m_fadeOutStart = value.vInt; break;
				case 6: m_fadeOutLength = value.vInt; break;
				// Any index outside 0 to 6 is rejected without changing state.
				default: return E_INVALIDARG;
			}
			return 0;
		}
	}
}
