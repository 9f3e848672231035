/*
 * Owns one sound recorder per detected input device and the coordinators that drive recording on
 * them: one user coordinator per recorder, built at construction, plus timer coordinators that
 * UpdateTimerCoordinator rebuilds from the timer reserve list. Coordinators report Start and Stop
 * through coodinator_RecordStatus. That handler either starts a timer recording, or stops a
 * history, prunes stale timer coordinators and may raise Shutdown with a wake-up time. Outward
 * events are marshalled onto the thread that built the hidden form in the constructor. Histories
 * are kept newest first in one shared list, and SetupTaskSchadule passes the timer reserves to the
 * boot timer and to the OS task scheduler.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MusicExtractor
{
	class cUHddRecorder : IDisposable
	{
		#region イベント

		/// <summary>
		/// Each public event's custom accessor only adds to or removes from its private delegate
		/// field. The raisers below read these fields and call them through the hidden form, so
		/// handlers run on that form's thread.
		/// </summary>
		private RecordStatusEventHandler m_recordStatus;
		public event RecordStatusEventHandler RecordStatus
		{
			add
			{
				this.m_recordStatus += value;
			}
			remove
			{
				this.m_recordStatus -= value;
			}
		}
		private LevelUpdateEventHandler m_levelUpdate;
		public event LevelUpdateEventHandler LevelUpdate
		{
			add
			{
				this.m_levelUpdate += value;
			}
			remove
			{
				this.m_levelUpdate -= value;
			}
		}
		/// <summary>
		/// Raised only by ShutdownSystem, carrying the computed wake-up time in a
		/// DateTimeEventArgs.
		/// </summary>
		private ShutdownEventHandler m_shutdown;
		public event ShutdownEventHandler Shutdown
		{
			add
			{
				this.m_shutdown += value;
			}
			remove
			{
				this.m_shutdown -= value;
			}
		}

		#endregion

		#region 初期化処理

		/// <summary>
		/// m_synchronizingObject
		/// </summary>
		private System.Windows.Forms.Form m_synchronizingObject;
		/// <summary>
		/// _defaultRecordFolder
		/// </summary>
		private string _defaultRecordFolder = cUPathUtility.CreateDefaultRecordPath();
		/// <summary>
		/// _defaultFileName
		/// </summary>
		private string _defaultFileName = Properties.Resources.fORecorderWindow_defaultFileName;
		/// <summary>
		/// _recordHistories
		/// </summary>
		private List<cUHistoryItem> _recordHistories = new List<cUHistoryItem>();
		/// <summary>
		/// _timerReserves
		/// </summary>
		private List<cUTimerItem> _timerReserves = new List<cUTimerItem>();
		/// <summary>
		/// _recorders
		/// </summary>
		private Dictionary<string, cUSoundRecorder> _recorders = new Dictionary<string, cUSoundRecorder>();
		/// <summary>
		/// _timerCoodinators
		/// </summary>
		private List<cUCoordinator> _timerCoodinators = new List<cUCoordinator>();
		/// <summary>
		/// _userCoodinators
		/// </summary>
		private List<cUCoordinator> _userCoodinators = new List<cUCoordinator>();
		/// <summary>
		/// _detectableDevices
		/// </summary>
		private Dictionary<string, cUDevice> _detectableDevices = cUSoundGraph.CreateDetectableDeviceList();
		/// <summary>
		/// _detectableCodecs
		/// </summary>
		private Dictionary<string, cUCodec> _detectableCodecs = cUSoundGraph.CreateDetectableCodecList();
		/// <summary>
		/// _userName
		/// </summary>
		private string _userName = string.Empty;
		/// <summary>
		/// _password
		/// </summary>
		private string _password = string.Empty;
		/// <summary>
		/// _defaultDeviceName
		/// </summary>
		private string _defaultDeviceName = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public cUHddRecorder()
		{
			// 検出可能なデコーダから先頭のデコーダを取得する
			cUCodec workDecoder = null;
			// Only the first entry of each dictionary is taken; with no codecs workDecoder stays
			// null and every device gets an empty codec name.
			foreach (cUCodec item in _detectableCodecs.Values)
			{
				workDecoder = item;
				break;
			}
			// 検出可能なデバイスから、デフォルトデバイスの名前を捜す
			foreach (cUDevice item in _detectableDevices.Values)
			{
				// The first device enumerated becomes the default device, whose current quality
				// GetDefalutAvailableTime uses for its byte rate.
				_defaultDeviceName = item.Name;
				break;
			}
			// 検出可能なデバイスに先頭のデコーダを適用させる
			foreach (cUDevice item in _detectableDevices.Values)
			{
				item.CurrentCodec = workDecoder != null ? workDecoder.Name : string.Empty;
			}
			m_synchronizingObject = new System.Windows.Forms.Form();
			// CreateGraphics forces the hidden form's window handle to exist now, so
			// InvokeRequired and Invoke can later marshal events back to this constructing thread;
			// the form is never shown.
			m_synchronizingObject.CreateGraphics().Dispose();
			cUSoundRecorder recorder; cUCoordinator coodinator;
			// Recorders are keyed by device name, the same key that StartRecordUser,
			// UpdateTimerCoordinator and the monitor properties look up; Dictionary.Add throws on
			// a duplicate name.
			foreach (cUDevice item in _detectableDevices.Values)
			{
				recorder = new cUSoundRecorder(item);
				_recorders.Add(item.Name, recorder);
				recorder.LevelUpdate += new LevelUpdateEventHandler(recorder_LevelUpdate);
				// ユーザー登録コーディネーター
				coodinator = new cUCoordinator();
				coodinator.MyRecorder = recorder;
				coodinator.RecordStatus += new RecordStatusEventHandler(coodinator_RecordStatus);
				// The user coordinator's timer starts at once, and the coordinator stays in
				// _userCoodinators for the object's lifetime; StartRecordUser finds it by its
				// recorder.
				coodinator.StartTimer();
				_userCoodinators.Add(coodinator);
			}
		}
		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			// Nulling the form makes recorder_LevelUpdate drop later level updates. Handlers are
			// removed with new delegates, which works because delegate removal compares target and
			// method.
			m_synchronizingObject.Dispose();
			m_synchronizingObject = null;
			foreach (cUCoordinator item in _timerCoodinators)
			{
				item.StopTimer();
				item.RecordStatus -= new RecordStatusEventHandler(coodinator_RecordStatus);
				item.Dispose();
			}
			foreach (cUCoordinator item in _userCoodinators)
			{
				item.StopTimer();
				item.RecordStatus -= new RecordStatusEventHandler(coodinator_RecordStatus);
				item.Dispose();
			}
			foreach (cUSoundRecorder item in _recorders.Values)
			{
				item.LevelUpdate -= new LevelUpdateEventHandler(recorder_LevelUpdate);
			}
		}
		/// <summary>
		/// デバイスからレベルのアップデートを受けたとき
		/// </summary>
		private void recorder_LevelUpdate(object sender, LevelUpdateEventArgs e)
		{
			// Forwards only while there are subscribers and the form still exists; Invoke blocks
			// the recorder's thread until the handler has run on the form's thread.
			if (this.m_levelUpdate != null && m_synchronizingObject != null)
			{
				if (m_synchronizingObject.InvokeRequired)
				{
					m_synchronizingObject.Invoke(this.m_levelUpdate, new object[] { this, e });
				}
				else
				{
					this.m_levelUpdate(this, e);
				}
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// レベルモニターが設定されているデバイスの名称を返す（アクセスはデバイス１対１とする）
		/// </summary>
		public string MonitorName
		{
			// The first recorder, in enumeration order, whose level monitor is running; an empty
			// string if none is running.
			get
			{
				foreach (cUSoundRecorder item in _recorders.Values)
				{
					if (item.LevelStatus())
					{
						return item.Device.Name;
					}
				}
				return string.Empty;
			}
			// Every level monitor is stopped before the named one starts, so an empty or unknown
			// name leaves all of them stopped.
			set
			{
				foreach (cUSoundRecorder item in _recorders.Values)
				{
					item.StopLevel();
				}
				foreach (cUSoundRecorder item in _recorders.Values)
				{
					if (item.Device.Name == value)
					{
						item.StartLevel();
					}
				}
			}
		}
		/// <summary>
		/// 音声モニターが設定されているデバイスの名称を返す（アクセスはデバイス１対１とする）
		/// </summary>
		public string MonitorPlay
		{
			get
			{
				foreach (cUSoundRecorder item in _recorders.Values)
				{
					if (item.SoundStatus())
					{
						return item.Device.Name;
					}
				}
				return string.Empty;
			}
			// Same stop-all-then-start pattern as MonitorName, applied to sound monitoring instead
			// of level monitoring.
			set
			{
				foreach (cUSoundRecorder item in _recorders.Values)
				{
					item.StopSound();
				}
				foreach (cUSoundRecorder item in _recorders.Values)
				{
					if (item.Device.Name == value)
					{
						item.StartSound();
					}
				}
			}
		}

		#endregion

		#region パブリックメソッド

		/// <summary>
		/// 入力ピンの反映
		/// </summary>
		public void ApplyInputPin(bool copy)
		{
			foreach (cUSoundRecorder item in _recorders.Values)
			{
				item.ApplyInputPin(copy);
			}
		}

		/// <summary>
		/// Wraps the status in a new RecordStatusEventArgs and raises RecordStatus on the form's
		/// thread; nothing happens without subscribers.
		/// </summary>
		private void RecordStatusEvent(RecordStatusEventArgs.RecordStatus status)
		{
			if (this.m_recordStatus != null)
			{
				if (m_synchronizingObject.InvokeRequired)
				{
					m_synchronizingObject.Invoke(this.m_recordStatus, new object[] { this, new RecordStatusEventArgs(status) });
				}
				else
				{
					this.m_recordStatus(this, new RecordStatusEventArgs(status));
				}
			}
		}

		/// <summary>
		/// 対象レコーダー録音コーディネーター
		/// </summary>
		private void StopRecorder(cUSoundRecorder recorder)
		{
			// 対象レコーダー録音コーディネーター
			foreach (cUCoordinator item in _userCoodinators)
			{
				// At most one active coordinator in each list is stopped for this recorder: the
				// first one found.
				if (item.Active && item.MyRecorder == recorder)
				{
					item.StopRecord();
					break;
				}
			}
			// 対象レコーダータイマー録音コーディネーター
			foreach (cUCoordinator item in _timerCoodinators)
			{
				if (item.Active && item.MyRecorder == recorder)
				{
					item.StopRecord();
					break;
				}
			}
			// Stopping can leave timer coordinators that are neither recording nor tied to a
			// current reserve; DisposeTimerCoordinator discards them.
			DisposeTimerCoordinator();
		}

		/// <summary>
		/// ユーザー録音 開始
		/// </summary>
		public void StartRecordUser(string deviceName, TimeSpan delay)
		{
			// 停止してからスタートする
			cUSoundRecorder recorder = _recorders[deviceName];
			// The indexer throws KeyNotFoundException for an unknown device name. Any user or
			// timer recording on this recorder is stopped before the new one starts.
			StopRecorder(recorder);
			cUDevice device; cUCodec codec; string fileName;
			foreach (cUCoordinator item in _userCoodinators)
			{
				if (item.MyRecorder == recorder)
				{
					// The user coordinator gets the detected device and codec entries themselves,
					// and the codec is the one currently selected on the device; timer
					// coordinators get clones instead.
					device = _detectableDevices[deviceName];
					codec = _detectableCodecs[device.CurrentCodec];
					item.MyDevice = device;
					item.MyCodec = codec;
					// The file name is made unique within the default folder from the default file
					// name and the codec's extension.
					fileName = cUPathUtility.CreateUniqueFileName(_defaultRecordFolder, _defaultFileName, codec.Extension);
					// StartTime is set before StartRecord. The history is inserted at index 0,
					// which keeps _recordHistories newest first.
					item.MyHistory.StartTime = DateTime.Now;
					item.SetDelay(delay);
					item.StartRecord(_defaultRecordFolder, fileName);
					_recordHistories.Insert(0, item.MyHistory);
					RecordStatusEvent(RecordStatusEventArgs.RecordStatus.Start);
					break;
				}
			}
		}
		/// <summary>
		/// ユーザー録音 停止
		/// </summary>
		public void StopRecordUser(cUHistoryItem[] history)
		{
			// ユーザーコーディネーターをすべて停止する
			if (history == null)
			{
				// A null array means stop everything: every active coordinator in both lists.
				foreach (cUCoordinator item in _userCoodinators)
				{
					if (item.Active)
					{
						item.StopRecord();
					}
				}
				foreach (cUCoordinator item in _timerCoodinators)
				{
					if (item.Active)
					{
						item.StopRecord();
					}
				}
			}
			// 指定された履歴のコーディネーターを停止する
			else
			{
				// Histories are matched by reference against each coordinator's MyHistory, so only
				// the exact objects held by coordinators match; a history with no active
				// coordinator is ignored.
				foreach (cUHistoryItem histItem in history)
				{
					foreach (cUCoordinator item in _userCoodinators)
					{
						if (item.Active && histItem == item.MyHistory)
						{
							item.StopRecord();
						}
					}
					foreach (cUCoordinator item in _timerCoodinators)
					{
						if (item.Active && histItem == item.MyHistory)
						{
							item.StopRecord();
						}
					}
				}
			}
			// 不要なタイマーコーディネーターを捨てる
			DisposeTimerCoordinator();
			// Stop is raised even when nothing matched.
			RecordStatusEvent(RecordStatusEventArgs.RecordStatus.Stop);
		}

		/// <summary>
		/// 録音タイマーを設定する
		/// </summary>
		public void SetRecordDelay(cUHistoryItem[] history, TimeSpan delay)
		{
			// Delays reach only user coordinators; timer coordinators keep their own schedule. A
			// null array applies the delay to every active user coordinator.
			if (history == null)
			{
				foreach (cUCoordinator item in _userCoodinators)
				{
					if (item.Active)
					{
						item.SetDelay(delay);
					}
				}
			}
			else
			{
				foreach (cUHistoryItem histItem in history)
				{
					foreach (cUCoordinator item in _userCoodinators)
					{
						if (item.Active && histItem == item.MyHistory)
						{
							item.SetDelay(delay);
						}
					}
				}

			}
		}

		/// <summary>
		/// タイマーコーディネーターを廃棄する
		/// </summary>
		private void DisposeTimerCoordinator()
		{
			// removeCoords collects the coordinators to keep: those still recording, and those
			// whose reserve object is still in _timerReserves.
			List<cUCoordinator> removeCoords = new List<cUCoordinator>();
			// 録音中のコーディネータは捨てない
			foreach (cUCoordinator item in _timerCoodinators)
			{
				if (item.Active)
				{
					removeCoords.Add(item);
				}
			}
			// 予約済タイマーは捨てない
			foreach (cUCoordinator item in _timerCoodinators)
			{
				foreach (cUTimerItem work in _timerReserves)
				{
					// The Contains check stops an active coordinator from being listed twice.
					if (item.MyTimerReserve == work && !removeCoords.Contains(item))
					{
						removeCoords.Add(item);
						break;
					}
				}
			}
			// 上記をリストから取り除く
			foreach (cUCoordinator item in removeCoords)
			{
				// Kept coordinators are taken out first so the loop below disposes only the rest;
				// the list is then rebuilt from the kept ones. Example: A is recording, B's
				// reserve is still listed and C's reserve was deleted, so A and B remain, while C
				// is stopped, unsubscribed and disposed.
				_timerCoodinators.Remove(item);
			}
			// 原則的にすべてのコーディネータは捨てる
			foreach (cUCoordinator item in _timerCoodinators)
			{
				item.StopTimer();
				item.RecordStatus -= new RecordStatusEventHandler(coodinator_RecordStatus);
				item.Dispose();
			}
			_timerCoodinators.Clear();
			foreach (cUCoordinator item in removeCoords)
			{
				_timerCoodinators.Add(item);
			}
			removeCoords.Clear();
		}
		/// <summary>
		/// タイマーコーディネーターの変更
		/// </summary>
		public void UpdateTimerCoordinator()
		{
			// 録音中のタイマー録音コーディネーターを保持
			List<cUCoordinator> coords = new List<cUCoordinator>();
			// Coordinators that are recording survive untouched; every idle one is torn down and
			// rebuilt from the current reserve list.
			foreach (cUCoordinator item in _timerCoodinators)
			{
				if (item.Active)
				{
					coords.Add(item);
				}
				else
				{
					item.StopTimer();
					item.RecordStatus -= new RecordStatusEventHandler(coodinator_RecordStatus);
					item.Dispose();
				}
			}
			_timerCoodinators.Clear();
			// タイマーコーディネーターに変更をかける
			cUDevice detectableDevice; cUCodec detectableCodec; cUCoordinator coordinator;
			foreach (cUTimerItem reserve in _timerReserves)
			{
				// A reserve is skipped when its device is not detected, or when a surviving active
				// coordinator already records it, so no reserve gets a second coordinator.
				if (_detectableDevices.ContainsKey(reserve.DeviceName) && !coords.Exists(item => item.MyTimerReserve == reserve))
				{
					// The reserve's input pin, quality, codec and codec quality are applied to
					// clones rather than to the detected entries. The codec lookup throws if the
					// reserve names a codec that was not detected.
					detectableDevice = _detectableDevices[reserve.DeviceName].Clone();
					detectableDevice.CurrentInputPin = reserve.InputPin;
					detectableDevice.CurrentQuality = reserve.Quality;
					detectableDevice.CurrentCodec = reserve.Codec;
					detectableCodec = _detectableCodecs[reserve.Codec].Clone();
					detectableCodec.CodecQuality = reserve.CodecQuality;
					coordinator = new cUCoordinator();
					coordinator.MyTimerReserve = reserve;
					coordinator.MyDevice = detectableDevice;
					coordinator.MyCodec = detectableCodec;
					// Timer and user coordinators for one device share that device's single
					// cUSoundRecorder.
					coordinator.MyRecorder = _recorders[reserve.DeviceName];
					coordinator.RecordStatus += new RecordStatusEventHandler(coodinator_RecordStatus);
					_timerCoodinators.Add(coordinator);
				}
			}
			// Timers are started only for newly built coordinators; the active ones are appended
			// afterwards, so their timers are not restarted.
			foreach (cUCoordinator item in _timerCoodinators)
			{
				item.StartTimer();
			}
			foreach (cUCoordinator item in coords)
			{
				_timerCoodinators.Add(item);
			}
			coords.Clear();
		}
		/// <summary>
		/// タスクスケジューラのセットアップ
		/// </summary>
		public void SetupTaskSchadule(cUEditorsProperty.Shutdown shutdownType)
		{
			// OS major version 6 or later gets the V2 scheduler with the stored user name and
			// password, and version 5 gets V1. Anything older gets no scheduler and builds the
			// boot timer with xpMode set.
			ITimeScheduler scheduler = null, bootTimer = null;
			bool xpMode = false;
			if (Environment.OSVersion.Version.Major >= 6)
			{
				scheduler = new cUTaskSchedulerV2(
					Properties.Settings.Default.SchedulerPretime, _userName, _password);
			}
			else if (Environment.OSVersion.Version.Major >= 5)
			{
				scheduler = new cUTaskSchedulerV1(Properties.Settings.Default.SchedulerPretime);
			}
			else
			{
				xpMode = true;
			}
			// The boot timer is always created. It receives every reserve only in BootTimer mode,
			// and is then written and cleared; in any other mode WriteSchedules runs with no
			// timers added.
			bootTimer = new cUBootTimer(Properties.Settings.Default.BootTimerPretime, xpMode);

			// ブートタイマー
			if (shutdownType == cUEditorsProperty.Shutdown.BootTimer)
			{
				foreach (cUTimerItem item in _timerReserves)
				{
					if (bootTimer != null)
					{
						bootTimer.AddTimer(item);
					}
				}
				if (bootTimer != null)
				{
					bootTimer.WriteSchedules();
					bootTimer.ClearTimers();
				}
			}
			else
			{
				if (bootTimer != null)
				{
					bootTimer.WriteSchedules();
				}
			}
			// スタンバイ
			if (shutdownType == cUEditorsProperty.Shutdown.Standby || shutdownType == cUEditorsProperty.Shutdown.BootTimer)
			{
				// The task scheduler receives the reserves for Standby and also for BootTimer, and
				// otherwise writes with none added. With no scheduler, nothing is written.
				foreach (cUTimerItem item in _timerReserves)
				{
					if (scheduler != null)
					{
						scheduler.AddTimer(item);
					}
				}
				if (scheduler != null)
				{
					scheduler.WriteSchedules();
					scheduler.ClearTimers();
				}
			}
			else
			{
				if (scheduler != null)
				{
					scheduler.WriteSchedules();
				}
			}
		}

		/// <summary>
		/// タイマー録音開始
		/// </summary>
		private void StartRecordTimer(cUCoordinator coordinator)
		{
			// 停止してからスタート
			StopRecorder(coordinator.MyRecorder);
			// 録音をスタートさせる
			string fileName = coordinator.MyTimerReserve.FileName;
			// The earlier StopRecorder call has already ended any user or timer recording on this
			// recorder.
			string extension = coordinator.MyCodec.Extension;
			// With IsDateSuffix, the reserve's file name gains a dash and the current date as
			// eight yyyyMMdd digits before the extension is added.
			if (coordinator.MyTimerReserve.IsDateSuffix)
			{
				fileName = fileName + "-" + DateTime.Now.ToString("yyyyMMdd");
			}
			// The unique name is made in either the default folder or the reserve's own folder,
			// and StartRecord receives that same folder.
			if (coordinator.MyTimerReserve.IsDefaultFolder)
			{
				string path = cUPathUtility.CreateUniqueFileName(_defaultRecordFolder, fileName, extension);
				coordinator.StartRecord(_defaultRecordFolder, path);
			}
			else
			{
				string folder = coordinator.MyTimerReserve.FolderName;
				string path = cUPathUtility.CreateUniqueFileName(folder, fileName, extension);
				coordinator.StartRecord(folder, path);
			}
			// Unlike in StartRecordUser, the history is added only when the coordinator has one.
			if (coordinator.MyHistory != null)
			{
				_recordHistories.Insert(0, coordinator.MyHistory);
			}
			RecordStatusEvent(RecordStatusEventArgs.RecordStatus.Start);
		}
		/// <summary>
		/// シャットダウンする
		/// </summary>
		private void ShutdownSystem()
		{
			// Shutdown is blocked by any active user coordinator, by any active timer coordinator,
			// or by a timer coordinator whose start time falls in the next 15 minutes. Example: at
			// 12:00, a start of 12:10 blocks it and a start of 12:20 does not.
			TimeSpan timeRange = new TimeSpan(0, 15, 0);
			DateTime timeCriteria = DateTime.Now + timeRange;
			bool shutdown = true;
			foreach (cUCoordinator item in _userCoodinators)
			{
				if (item.Active)
				{
					shutdown = false;
					break;
				}
			}
			if (shutdown)
			{
				foreach (cUCoordinator item in _timerCoodinators)
				{
					if (item.Active)
					{
						shutdown = false;
						break;
					}
					// The timer coordinator's history start time serves as its next start; times
					// already past don't block.
					DateTime nextTime = item.MyHistory.StartTime;
					if (nextTime >= DateTime.Now && nextTime < timeCriteria)
					{
						shutdown = false;
						break;
					}
				}
			}
			// The event carries GetWakeupTime, which is ten minutes before the next recording.
			if (shutdown && this.m_shutdown != null)
			{
				if (m_synchronizingObject.InvokeRequired)
				{
					m_synchronizingObject.Invoke(this.m_shutdown, new object[] { this, new DateTimeEventArgs(GetWakeupTime()) });
				}
				else
				{
					this.m_shutdown(this, new DateTimeEventArgs(GetWakeupTime()));
				}
			}
		}
		/// <summary>
		/// 次の録音開始時間を取得する
		/// </summary>
		private DateTime GetNextRecordTime()
		{
			// The first pass lowers nextRecordTime to the earliest start not after now; the second
			// then takes the earliest start after now. Example: with now at 12:00 and starts at
			// 11:00, 13:00 and 12:30, the value goes to 11:00, then 13:00, then 12:30. With no
			// future start the earliest past start is returned, and with no timer coordinators,
			// now.
			DateTime now = DateTime.Now;
			DateTime nextRecordTime = now;
			foreach (cUCoordinator item in _timerCoodinators)
			{
				DateTime recordTime = item.MyHistory.StartTime;
				if (recordTime < nextRecordTime)
				{
					nextRecordTime = recordTime;
				}
			}
			foreach (cUCoordinator item in _timerCoodinators)
			{
				DateTime recordTime = item.MyHistory.StartTime;
				if (recordTime > now && (nextRecordTime <= now || recordTime < nextRecordTime))
				{
					nextRecordTime = recordTime;
				}
			}
			return nextRecordTime;
		}
		/// <summary>
		/// 目覚める時間を取得する
		/// </summary>
		private DateTime GetStartupTime()
		{
			// One minute before the next recording time.
			DateTime nextRecordTime = GetNextRecordTime();
			TimeSpan subtractTime = new TimeSpan(0, 1, 0);
			return nextRecordTime - subtractTime;
		}
		/// <summary>
		/// 目覚める時間を取得する
		/// </summary>
		private DateTime GetWakeupTime()
		{
			// Example: a next start of 12:30 gives 12:20. When no start lies ahead, the result is
			// ten minutes before a past start or before now.
			DateTime nextRecordTime = GetNextRecordTime();
			TimeSpan subtractTime = new TimeSpan(0, 10, 0);
			return nextRecordTime - subtractTime;
		}

		/// <summary>
		/// ユーザー履歴を登録する
		/// </summary>
		public void AddHistoriesByUser(string[] files)
		{
			// Existing files are insertion-sorted by creation time, oldest first, and missing
			// paths are skipped. Each file goes before the first strictly newer one, so equal
			// times keep input order and a duplicate path appears twice.
			List<string> fileList = new List<string>();
			foreach (string item in files)
			{
				if (File.Exists(item))
				{
					bool inserted = false;
					foreach (string workItem in fileList)
					{
						if (File.GetCreationTime(item) < File.GetCreationTime(workItem))
						{
							fileList.Insert(fileList.IndexOf(workItem), item);
							inserted = true;
							break;
						}
					}
					if (!inserted)
					{
						fileList.Add(item);
					}
				}
			}
			// Inserting each file at index 0 reverses that order, so the newest file ends up at
			// the head, like recorded histories. Start and stop times are the file's creation and
			// last-write times.
			foreach (string item in fileList)
			{
				cUHistoryItem historyItem = new cUHistoryItem();
				historyItem.FileName = Path.GetFileName(item);
				historyItem.FolderName = Path.GetDirectoryName(item);
				historyItem.StartTime = File.GetCreationTime(item);
				historyItem.StopTime = File.GetLastWriteTime(item);
				historyItem.DeviceName = Properties.Resources.cUHddRecorder_DeviceNameOfUser;
				_recordHistories.Insert(0, historyItem);
			}
		}

		/// <summary>
		/// デフォルトフォルダの推定空き時間を取得する
		/// </summary>
		public TimeSpan GetDefalutAvailableTime()
		{
			// Free bytes on the default folder's drive are divided by the default device's current
			// average byte rate, or by 192000 when that device is not detected. Example:
			// 1,920,000,000 free bytes at 192000 bytes per second give 10,000 seconds, about 2 h
			// 47 min.
			string root = Path.GetPathRoot(_defaultRecordFolder);
			DriveInfo info = new DriveInfo(root);
			long freeSpace = info.AvailableFreeSpace;
			int avgBytesPerSec = 192000;
			if (_detectableDevices.ContainsKey(_defaultDeviceName))
			{
				cUDevice device = _detectableDevices[_defaultDeviceName];
				string currentQuality = device.CurrentQuality;
				cUQuality quality = device.Qualities[currentQuality];
				avgBytesPerSec = quality.AvgBytesPerSec;
			}
			long secs = freeSpace / avgBytesPerSec;
			// Clamped because this TimeSpan constructor takes seconds as an int.
			if (secs > int.MaxValue)
			{
				return new TimeSpan(0, 0, int.MaxValue);
			}
			else
			{
				return new TimeSpan(0, 0, (int)secs);
			}
		}

		#endregion

		#region イベントハンドラ

		/// <summary>
		/// レコーディングステータスのイベントレシーブ
		/// </summary>
		private void coodinator_RecordStatus(object sender, RecordStatusEventArgs e)
		{
			// Both user and timer coordinators report here. Start hands the sender to
			// StartRecordTimer. Stop passes the sender's history to StopRecordUser, which stops
			// it, prunes and raises Stop, and then checks whether the system may shut down.
			switch (e.Status)
			{
				case RecordStatusEventArgs.RecordStatus.Start:
					StartRecordTimer((cUCoordinator)sender);
					break;
				case RecordStatusEventArgs.RecordStatus.Stop:
					cUHistoryItem[] hists = new cUHistoryItem[1];
					hists[0] = ((cUCoordinator)sender).MyHistory;
					StopRecordUser(hists);
					ShutdownSystem();
					break;
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 録音デフォルトフォルダ
		/// </summary>
		public string DefaultRecordFolder
		{
			get { return _defaultRecordFolder; }
			set { _defaultRecordFolder = value; }
		}
		/// <summary>
		/// 録音デフォルトファイル名
		/// </summary>
		public string DefaultFileName
		{
			get { return _defaultFileName; }
			set { _defaultFileName = value; }
		}
		/// <summary>
		/// 最近の録音
		/// </summary>
		public List<cUHistoryItem> RecordHistories
		{
			// Returns the live list that recordings are inserted into.
			get { return _recordHistories; }
			set { _recordHistories = value; }
		}
		/// <summary>
		/// 予約録音
		/// </summary>
		public List<cUTimerItem> TimerReserves
		{
			// Reserves are matched by reference in DisposeTimerCoordinator and
			// UpdateTimerCoordinator, and coordinators are built from them only when
			// UpdateTimerCoordinator runs.
			get { return _timerReserves; }
			set { _timerReserves = value; }
		}
		/// <summary>
		/// 録音設定
		/// </summary>
		public Dictionary<string, cUSoundRecorder> Recorders
		{
			// Level updates and user coordinators were wired to the recorders built in the
			// constructor; a replacement dictionary gets none of that wiring.
			get { return _recorders; }
			set { _recorders = value; }
		}
		/// <summary>
		/// サウンドデバイス
		/// </summary>
		public Dictionary<string, cUDevice> DetectableDevices
		{
			get { return _detectableDevices; }
			set { _detectableDevices = value; }
		}
		/// <summary>
		/// デフォルトデバイス
		/// </summary>
		public string DefaultDeviceName
		{
			get { return _defaultDeviceName; }
			set { _defaultDeviceName = value; }
		}
		/// <summary>
		/// デコーダー
		/// </summary>
		public Dictionary<string, cUCodec> DetectableCodecs
		{
			get { return _detectableCodecs; }
			set { _detectableCodecs = value; }
		}
		/// <summary>
		/// ユーザー名
		/// </summary>
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}
		/// <summary>
		/// パスワード
		/// </summary>
		public string Password
		{
			// Stored as a plain string and, together with UserName, passed only to the V2 task
			// scheduler in SetupTaskSchadule.
			get { return _password; }
			set { _password = value; }
		}

		#endregion
	}
}
