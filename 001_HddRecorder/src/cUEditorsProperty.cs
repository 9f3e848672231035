/*
 * Settings holder for the editor. It covers extraction threshold and silence span, partial
 * playback length, two normalization switches, overlap handling, fade lengths, a power-state
 * choice, a serial string, window size and two sets of column values. Every property is a plain
 * get/set over its field with no range checks, so limits are left to callers. Defaults come only
 * from the field initializers.
 */
namespace MusicExtractor
{
	public class cUEditorsProperty : LReferenceObject
	{
		/// <summary>
		/// Explicit values 0 to 4 name each choice; None is the default used below.
		/// </summary>
		public enum Shutdown
		{
			None = 0,
			Sleep = 1,
			Shutdown = 2,
			Standby = 3,
			BootTimer = 4,
		}

		/// <summary>
		/// Starts at -45; the setter accepts any int without clamping.
		/// </summary>
		private int _extractThreshold = -45;
		/// <summary>
		/// 抽出閾値（ウインドウあたりの振幅閾値）
		/// </summary>
		public int ExtractThreshold { get { return _extractThreshold; } set { _extractThreshold = value; } }

		/// <summary>
		/// Starts at 30, with the same unchecked setter as the other numeric settings.
		/// </summary>
		private int _extractSpan = 30;
		/// <summary>
		/// 抽出無音間隔
		/// </summary>
		public int ExtractSpan { get { return _extractSpan; } set { _extractSpan = value; } }

		private int _partPlayTime = 5;
		/// <summary>
		/// 部分再生時間
		/// </summary>
		public int PartPlayTime { get { return _partPlayTime; } set { _partPlayTime = value; } }

		/// <summary>
		/// Both normalization flags default to true and are separate fields; nothing here makes one
		/// depend on the other.
		/// </summary>
		private bool _isNormalize = true;
		/// <summary>
		/// ノーマライズ（制限あり）
		/// </summary>
		public bool IsNormalize { get { return _isNormalize; } set { _isNormalize = value; } }

		private bool _isEachNormalize = true;
		/// <summary>
		/// 個別ノーマライズ（音楽１つ単位）
		/// </summary>
		public bool IsEachNormalize { get { return _isEachNormalize; } set { _isEachNormalize = value; } }

		private bool _isAutoPlay = true;
		/// <summary>
		/// 自動再生
		/// </summary>
		public bool IsAutoPlay { get { return _isAutoPlay; } set { _isAutoPlay = value; } }

		/// <summary>
		/// Combining overlaps starts off while ignoring overlapping music starts on; this class
		/// does not prevent both being set at once.
		/// </summary>
		private bool _isCombineOverlap = false;
		/// <summary>
		/// 重複の枠を結合
		/// </summary>
		public bool IsCombineOverlap { get { return _isCombineOverlap; } set { _isCombineOverlap = value; } }

		private bool _isIgnoreOverlap = true;
		/// <summary>
		/// 重複音楽の無視
		/// </summary>
		public bool IsIgnoreOverlap { get { return _isIgnoreOverlap; } set { _isIgnoreOverlap = value; } }

		/// <summary>
		/// Fade-in and fade-out lengths both start at 5 and are stored separately, so they can
		/// differ.
		/// </summary>
		private int _fadeInTime = 5;
		/// <summary>
		/// フェードイン時間
		/// </summary>
		public int FadeInTime { get { return _fadeInTime; } set { _fadeInTime = value; } }

		private int _fadeOutTime = 5;
		/// <summary>
		/// フェードアウト時間
		/// </summary>
		public int FadeOutTime { get { return _fadeOutTime; } set { _fadeOutTime = value; } }

		private string _serialNumber = "";
		/// <summary>
		/// シリアル
		/// </summary>
		public string SerialNumber { get { return _serialNumber; } set { _serialNumber = value; } }

		/// <summary>
		/// Defaults to Shutdown.None (0).
		/// </summary>
		private Shutdown _shutdownType = Shutdown.None;
		public Shutdown ShutdownType { get { return _shutdownType; } set { _shutdownType = value; } }

		/// <summary>
		/// Window height and width start at 0 until something assigns them.
		/// </summary>
		private int _formHight;
		public int FormHight { get { return _formHight; } set { _formHight = value; } }

		private int _formWidth;
		public int FormWidth { get { return _formWidth; } set { _formWidth = value; } }

		/// <summary>
		/// The Extract and Adopt column values form two parallel sets of six. Each set matches
		/// cUEditItem's title, vocal name, start, stop and fade, plus a span entry. All start at 0.
		/// </summary>
		private int _extractMusicTitleColumn;
		public int ExtractMusicTitleColumn { get { return _extractMusicTitleColumn; } set { _extractMusicTitleColumn = value; } }

		private int _extractVocalNameColumn;
		public int ExtractVocalNameColumn { get { return _extractVocalNameColumn; } set { _extractVocalNameColumn = value; } }

		private int _extractStartTimeColumn;
		public int ExtractStartTimeColumn { get { return _extractStartTimeColumn; } set { _extractStartTimeColumn = value; } }

		private int _extractStopTimeColumn;
		public int ExtractStopTimeColumn { get { return _extractStopTimeColumn; } set { _extractStopTimeColumn = value; } }

		private int _extractSpanTimeColumn;
		public int ExtractSpanTimeColumn { get { return _extractSpanTimeColumn; } set { _extractSpanTimeColumn = value; } }

		private int _extractFadeTypeColumn;
		public int ExtractFadeTypeColumn { get { return _extractFadeTypeColumn; } set { _extractFadeTypeColumn = value; } }

		private int _adoptMusicTitleColumn;
		public int AdoptMusicTitleColumn { get { return _adoptMusicTitleColumn; } set { _adoptMusicTitleColumn = value; } }

		private int _adoptVocalNameColumn;
		public int AdoptVocalNameColumn { get { return _adoptVocalNameColumn; } set { _adoptVocalNameColumn = value; } }

		private int _adoptStartTimeColumn;
		public int AdoptStartTimeColumn { get { return _adoptStartTimeColumn; } set { _adoptStartTimeColumn = value; } }

		private int _adoptStopTimeColumn;
		public int AdoptStopTimeColumn { get { return _adoptStopTimeColumn; } set { _adoptStopTimeColumn = value; } }

		private int _adoptSpanTimeColumn;
		public int AdoptSpanTimeColumn { get { return _adoptSpanTimeColumn; } set { _adoptSpanTimeColumn = value; } }

		private int _adoptFadeTypeColumn;
		public int AdoptFadeTypeColumn { get { return _adoptFadeTypeColumn; } set { _adoptFadeTypeColumn = value; } }

		/// <summary>
		/// Starts empty rather than null.
		/// </summary>
		private string _codec = string.Empty;
		public string Codec { get { return _codec; } set { _codec = value; } }

		/// <summary>
		/// Scheduleファイル名
		/// </summary>
		const string k_scheduleFile = "Schedule.ini";
	}
}
