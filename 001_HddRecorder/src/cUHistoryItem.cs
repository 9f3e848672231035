/*
 * Record of one recording session: file and folder name, start and stop times, device name, and
 * whether recording is still under way.
 */
namespace MusicExtractor
{
	using System;

	/// <summary>
	/// Historyアイテム
	/// </summary>
	class cUHistoryItem
	{
		/// <summary>
		/// Strings start empty, and both DateTime fields hold DateTime.MinValue until assigned.
		/// </summary>
		private string _fileName = "";
		public string FileName { get { return _fileName; } set { _fileName = value; } }

		private DateTime _startTime;
		public DateTime StartTime { get { return _startTime; } set { _startTime = value; } }

		private DateTime _stopTime;
		public DateTime StopTime { get { return _stopTime; } set { _stopTime = value; } }

		private string _folderName = "";
		public string FolderName { get { return _folderName; } set { _folderName = value; } }

		private bool _isRecording = false;
		public bool IsRecording { get { return _isRecording; } set { _isRecording = value; } }

		private string _deviceName = string.Empty;
		public string DeviceName { get { return _deviceName; } set { _deviceName = value; } }
	}
}
