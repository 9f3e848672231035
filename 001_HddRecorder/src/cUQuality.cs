/*
 * Plain holder for a recording format: name, channels, bits per sample, sample rate, average bytes
 * per second, block align and format tag. Setters store values as given, and no field is derived
 * from the others.
 */
namespace MusicExtractor
{
	/// <summary>
	/// 録音品質
	/// </summary>
	public class cUQuality
	{
		private string _name = string.Empty;
		public string Name { get { return _name; } set { _name = value; } }

		private int _channels;
		public int Channels { get { return _channels; } set { _channels = value; } }

		private int _bitsPerSample;
		public int BitsPerSample { get { return _bitsPerSample; } set { _bitsPerSample = value; } }

		private int _samplesPerSec;
		public int SamplesPerSec { get { return _samplesPerSec; } set { _samplesPerSec = value; } }

		private int _avgBytesPerSec;
		public int AvgBytesPerSec { get { return _avgBytesPerSec; } set { _avgBytesPerSec = value; } }

		private int _blockAlign;
		public int BlockAlign { get { return _blockAlign; } set { _blockAlign = value; } }

		private int _formatTag;
		public int FormatTag { get { return _formatTag; } set { _formatTag = value; } }

		/// <summary>
		/// 表示名
		/// </summary>
		public string DisplayText()
		{
			// For example 44100, 16 and 2 give "44100Hz 16bit 2ch"; the name is not included.
			return _samplesPerSec.ToString() + "Hz " + _bitsPerSample.ToString() + "bit " + _channels.ToString() + "ch";
		}
	}
}
