namespace MusicExtractor
{
	using System;

	/// <summary>
	/// Timerアイテム
	/// </summary>
	class cUTimerItem
	{
		/// <summary>
		/// 使用するか
		/// </summary>
		private bool _on = false;
		/// <summary>
		/// 使用するか
		/// </summary>
		public bool IsOn { get { return _on; } set { _on = value; } }

		/// <summary>
		/// FileName
		/// </summary>
		private string _fileName = string.Empty;
		/// <summary>
		/// FileName
		/// </summary>
		public string FileName { get { return _fileName; } set { _fileName = value; } }

		/// <summary>
		/// 日曜日
		/// </summary>
		private bool _sunday = false;
		/// <summary>
		/// 日曜日
		/// </summary>
		public bool IsSunday { get { return _sunday; } set { _sunday = value; } }

		/// <summary>
		/// 月曜日
		/// </summary>
		private bool _monday = false;
		/// <summary>
		/// 月曜日
		/// </summary>
		public bool IsMonday { get { return _monday; } set { _monday = value; } }

		/// <summary>
		/// 火曜日
		/// </summary>
		private bool _tuesday = false;
		/// <summary>
		/// 火曜日
		/// </summary>
		public bool IsTuesday { get { return _tuesday; } set { _tuesday = value; } }

		/// <summary>
		/// 水曜日
		/// </summary>
		private bool _wednesday = false;
		/// <summary>
		/// 水曜日
		/// </summary>
		public bool IsWednesday { get { return _wednesday; } set { _wednesday = value; } }

		/// <summary>
		/// 木曜日
		/// </summary>
		private bool _thursday = false;
		/// <summary>
		/// 木曜日
		/// </summary>
		public bool IsThursday { get { return _thursday; } set { _thursday = value; } }

		/// <summary>
		/// 金曜日
		/// </summary>
		private bool _friday = false;
		/// <summary>
		/// 金曜日
		/// </summary>
		public bool IsFriday { get { return _friday; } set { _friday = value; } }

		/// <summary>
		/// 土曜日
		/// </summary>
		private bool _saturday = false;
		/// <summary>
		/// 土曜日
		/// </summary>
		public bool IsSaturday { get { return _saturday; } set { _saturday = value; } }

		/// <summary>
		/// 曜日指定
		/// </summary>
		private bool _everyday = false;
		/// <summary>
		/// 曜日指定
		/// </summary>
		public bool IsEveryday { get { return _everyday; } set { _everyday = value; } }

		/// <summary>
		/// When set, this overrides IsEveryday and the weekday flags in the timer list, which then
		/// shows FixDate instead.
		/// </summary>
		private bool _fixday = false;
		public bool IsFixday { get { return _fixday; } set { _fixday = value; } }

		/// <summary>
		/// 日付指定
		/// </summary>
		private DateTime _fixdate;
		/// <summary>
		/// 日付指定
		/// </summary>
		public DateTime FixDate { get { return _fixdate; } set { _fixdate = value; } }

		/// <summary>
		/// 開始時間
		/// </summary>
		private TimeSpan _startTime;
		/// <summary>
		/// 開始時間
		/// </summary>
		public TimeSpan StartTime { get { return _startTime; } set { _startTime = value; } }

		/// <summary>
		/// 終了時間
		/// </summary>
		private TimeSpan _stopTime;
		/// <summary>
		/// 終了時間
		/// </summary>
		public TimeSpan StopTime { get { return _stopTime; } set { _stopTime = value; } }

		/// <summary>
		/// フォルダ名
		/// </summary>
		private string _folderName = string.Empty;
		/// <summary>
		/// フォルダ名
		/// </summary>
		public string FolderName { get { return _folderName; } set { _folderName = value; } }

		/// <summary>
		/// 情報にあるフォルダ
		/// </summary>
		private bool _defaultFolder = false;
		/// <summary>
		/// 情報にあるフォルダ
		/// </summary>
		public bool IsDefaultFolder { get { return _defaultFolder; } set { _defaultFolder = value; } }

		/// <summary>
		/// 録音中か
		/// </summary>
		private bool _isRecording = false;
		/// <summary>
		/// 録音中か
		/// </summary>
		public bool IsRecording { get { return _isRecording; } set { _isRecording = value; } }

		/// <summary>
		/// 日付を末尾につける
		/// </summary>
		bool _isDateSuffix = true;
		/// <summary>
		/// 日付を末尾につける
		/// </summary>
		public bool IsDateSuffix { get { return _isDateSuffix; } set { _isDateSuffix = value; } }

		/// <summary>
		/// Every public settable property here is saved and loaded by reflection, with its name as
		/// the ini key, so renaming one leaves the stored value unread.
		/// </summary>
		private string _deviceName = string.Empty;
		public string DeviceName { get { return _deviceName; } set { _deviceName = value; } }

		string _inputPin = string.Empty;
		public string InputPin { get { return _inputPin; } set { _inputPin = value; } }

		/// <summary>
		/// 録音品質
		/// </summary>
		string _quality = string.Empty;
		/// <summary>
		/// 録音品質
		/// </summary>
		public string Quality { get { return _quality; } set { _quality = value; } }

		private string _codec = string.Empty;
		public string Codec { get { return _codec; } set { _codec = value; } }

		/// <summary>
		/// Saved as bytes with a companion "CodecQuality-size" key. When that key is missing on
		/// load, the property stays null.
		/// </summary>
		private byte[] _codecQuality;
		public byte[] CodecQuality { get { return _codecQuality; } set { _codecQuality = value; } }

		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public cUTimerItem Clone()
		{
			// IsRecording is not copied, so a clone always starts as not recording. CodecQuality
			// copies only the array reference, so the clone and this item share one byte array.
			// Any new property must be added here by hand.
			cUTimerItem timer = new cUTimerItem();
			timer.IsOn = IsOn;
			timer.FileName = FileName;
			timer.IsSunday = IsSunday;
			timer.IsMonday = IsMonday;
			timer.IsTuesday = IsTuesday;
			timer.IsWednesday = IsWednesday;
			timer.IsThursday = IsThursday;
			timer.IsFriday = IsFriday;
			timer.IsSaturday = IsSaturday;
			timer.IsEveryday = IsEveryday;
			timer.IsFixday = IsFixday;
			timer.FixDate = FixDate;
			timer.StartTime = StartTime;
			timer.StopTime = StopTime;
			timer.FolderName = FolderName;
			timer.IsDefaultFolder = IsDefaultFolder;
			timer.IsDateSuffix = IsDateSuffix;
			timer.DeviceName = DeviceName;
			timer.InputPin = InputPin;
			timer.Quality = Quality;
			timer.Codec = Codec;
			timer.CodecQuality = CodecQuality;
			return timer;
		}
	}
}
