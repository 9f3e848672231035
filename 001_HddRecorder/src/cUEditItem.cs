/*
 * Holds one music segment's edit data: whether it is kept, title and vocalist, start and stop
 * times, and a fade choice.
 */
namespace MusicExtractor
{
	class cUEditItem
	{
		public enum Fade
		{
			None = 0,
			In = 1,
			Out = 2,
			/// <summary>
			/// InOut's value 3 equals In (1) plus Out (2).
			/// </summary>
			InOut = 3,
		}

		/// <summary>
		/// New items start out adopted.
		/// </summary>
		private bool _adopt = true;
		public bool Adopt { get { return _adopt; } set { _adopt = value; } }

		private string _musicTitle = "";
		public string MusicTitle { get { return _musicTitle; } set { _musicTitle = value; } }

		private string _vocalName = "";
		public string VocalName { get { return _vocalName; } set { _vocalName = value; } }

		private int _startTime;
		public int StartTime { get { return _startTime; } set { _startTime = value; } }

		private int _stopTime;
		public int StopTime { get { return _stopTime; } set { _stopTime = value; } }

		private Fade _fadeType;
		public Fade FadeType { get { return _fadeType; } set { _fadeType = value; } }
	}
}
