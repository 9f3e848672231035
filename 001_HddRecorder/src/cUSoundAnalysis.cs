/*
 * Reads an audio file through the base extractor and builds a peak envelope, in which each entry
 * holds the largest absolute sample value in one tenth-of-a-second slice. The constructor sizes
 * the array from the stream duration. The overriding BufferCB fills entries in order from decoded
 * buffers, keeping its position across calls, and CacluratePercentage reports how much is filled.
 * ExecuteDB then turns the peaks into rounded decibels relative to full scale.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MusicExtractor.Properties;

namespace MusicExtractor
{
	class cUSoundAnalysis : cUSoundExtractor
	{
		#region メンバー変数

		/// <summary>
		/// ピークデータ
		/// </summary>
		int[] m_peakData;
		/// <summary>
		/// ピーク処理用インデックス
		/// </summary>
		int m_peakIndex;
		/// <summary>
		/// サンプル算出用インデックス
		/// </summary>
		int m_workIndex;
		/// <summary>
		/// m_percentage
		/// </summary>
		protected int m_percentage;

		#endregion

		#region オーバーライド

		/// <summary>
		/// Overrides cUSoundExtractor
		/// </summary>
		protected override void CacluratePercentage()
		{
			RaisePercentageEvent(m_percentage);
		}
		/// <summary>
		/// Overrides cUSoundExtractor
		/// </summary>
		protected override int BufferCB(double sampleTime, IntPtr pBuffer, int bufferLen)
		{
			// blockAlign is the byte count of a single-channel sample. Channels are interleaved,
			// so samples counts values across all channels, and peakUnit also multiplies by
			// nChannels. Example: 44100 Hz stereo 16-bit gives blockAlign 2 and 8820 values per
			// entry.
			int blockAlign = WaveFormat.nBlockAlign / WaveFormat.nChannels;
			int samples = bufferLen / blockAlign;

			// １サンプルは 0.1秒
			int peakUnit = WaveFormat.nSamplesPerSec * WaveFormat.nChannels / 10;

			// Only 1-, 2- and 4-byte samples are read; for any other size the buffer is left
			// unread.
			switch (blockAlign)
			{
				case 1:
					byte[] depthArray8 = new byte[samples];
					Marshal.Copy(pBuffer, depthArray8, 0, samples);
					// 8-bit samples are unsigned around 128, so subtracting 128 centres them on
					// zero.
					sbyte[] signedArray8 = Array.ConvertAll(depthArray8, sample => (sbyte)(sample - 128));
					for (int i = 0; i < samples && m_peakIndex < m_peakData.Length; i++)
					{
						// Math.Abs throws on the type's MinValue, so that one value is mapped to
						// MaxValue instead.
						sbyte value = signedArray8[i] > sbyte.MinValue ? Math.Abs(signedArray8[i]) : sbyte.MaxValue;
						// m_workIndex and m_peakIndex persist between calls, so a slice can span
						// buffers; the first value of a slice overwrites the entry. Once the array
						// is full, the rest of the input is ignored.
						if (m_workIndex == 0)
						{
							m_peakData[m_peakIndex] = value;
						}
						m_peakData[m_peakIndex] = Math.Max(m_peakData[m_peakIndex], value);
						m_workIndex++;
						if (m_workIndex >= peakUnit)
						{
							m_workIndex = 0;
							m_peakIndex++;
						}
					}
					break;

				case 2:
					short[] depthArray16 = new short[samples];
					Marshal.Copy(pBuffer, depthArray16, 0, samples);
					for (int i = 0; i < samples && m_peakIndex < m_peakData.Length; i++)
					{
						short value = depthArray16[i] > short.MinValue ? Math.Abs(depthArray16[i]) : short.MaxValue;
						if (m_workIndex == 0)
						{
							m_peakData[m_peakIndex] = value;
						}
						m_peakData[m_peakIndex] = Math.Max(m_peakData[m_peakIndex], value);
						m_workIndex++;
						if (m_workIndex >= peakUnit)
						{
							m_workIndex = 0;
							m_peakIndex++;
						}
					}
					break;

				case 4:
					int[] depthArray32 = new int[samples];
					Marshal.Copy(pBuffer, depthArray32, 0, samples);
					for (int i = 0; i < samples && m_peakIndex < m_peakData.Length; i++)
					{
						int value = depthArray32[i] > int.MinValue ? Math.Abs(depthArray32[i]) : int.MaxValue;
						if (m_workIndex == 0)
						{
							m_peakData[m_peakIndex] = value;
						}
						m_peakData[m_peakIndex] = Math.Max(m_peakData[m_peakIndex], value);
						m_workIndex++;
						if (m_workIndex >= peakUnit)
						{
							m_workIndex = 0;
							m_peakIndex++;
						}
					}
					break;
			}

			// The percentage of entries filled, e.g. 30 of 120 gives 25.
			m_percentage = (m_peakIndex * 100) / m_peakData.Length;

			return 0;
		}

		#endregion

		#region パブリックメソッド

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public cUSoundAnalysis(string filePath, cUCodec codec)
			: base(filePath, codec)
		{
			if (m_mediaSeeking != null)
			{
				long totalLen = 0;
				m_mediaSeeking.GetDuration(out totalLen);
				// Rounds totalLen / 1,000,000 up: 25,000,000 gives 25 entries and 25,000,001 gives
				// 26. A duration of 0 gives 1, because integer division truncates toward zero.
				int seconds = (int)((totalLen - 1) / 1000000) + 1;
				m_peakData = new int[seconds];
			}
		}

		/// <summary>
		/// start
		/// </summary>
		public int[] Start()
		{
			// Returns the same array that BufferCB writes into, not a copy.
			base.Start(null);
			return m_peakData;
		}
		/// <summary>
		/// start
		/// </summary>
		public int[] StartwithFile(string extractPath)
		{
			base.Start(extractPath);
			return m_peakData;
		}

		/// <summary>
		/// 単位をデシベルに変換
		/// </summary>
		public int[] ExecuteDB()
		{
			// Each peak becomes 20·log10(peak / type maximum) plus 0.5, floored at -128 and
			// truncated toward zero; a zero peak maps straight to -128. Example for 16-bit: 16384
			// gives -6.02, then -5.52, then -5, while 32767 gives 0.
			if (m_peakData != null)
			{
				int[] dbValues = new int[m_peakData.Length];
				int blockAlign = WaveFormat.nBlockAlign / WaveFormat.nChannels;
				switch (blockAlign)
				{
					case 1:
						for (int i = 0; i < m_peakData.Length; i++)
						{
							if (m_peakData[i] > 0)
							{
								dbValues[i] = (sbyte)Math.Max(20 * Math.Log10((double)m_peakData[i] / (double)sbyte.MaxValue) + 0.5, sbyte.MinValue);
							}
							else
							{
								dbValues[i] = sbyte.MinValue;
							}
						}
						break;

					case 2:
						for (int i = 0; i < m_peakData.Length; i++)
						{
							if (m_peakData[i] > 0)
							{
								dbValues[i] = (short)Math.Max(20 * Math.Log10((double)m_peakData[i] / (double)short.MaxValue) + 0.5, sbyte.MinValue);
							}
							else
							{
								dbValues[i] = sbyte.MinValue;
							}
						}
						break;

					case 4:
						for (int i = 0; i < m_peakData.Length; i++)
						{
							if (m_peakData[i] > 0)
							{
								// For 32-bit, a peak of 1 gives about -186.6 dB, so the -128 floor
								// applies.
								dbValues[i] = (int)Math.Max(20 * Math.Log10((double)m_peakData[i] / (double)int.MaxValue) + 0.5, sbyte.MinValue);
							}
							else
							{
								dbValues[i] = sbyte.MinValue;
							}
						}
						break;
				}
				return dbValues;
			}
			return null;
		}

		#endregion
	}
}
