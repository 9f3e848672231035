/*
 * Runs one scheduled recording from a timer reserve. UpdateTimer turns the reserve (a fixed date,
 * every day or chosen weekdays) into one start/stop window in _myHistory, and a one-second timer
 * compares that window with the clock. When idle it raises RecordStatus Start; when active it
 * raises Stop. The timer loop itself never calls StartRecord or StopRecord. StartRecord swaps the
 * recorder's device settings for MyDevice and StopRecord puts them back, so the two must run as a
 * pair. StopRecord then computes the next window.
 */
using System;
using System.Timers;

namespace MusicExtractor
{
    class cUCoordinator : IDisposable
    {
        /// <summary>
        /// Holds the current window; a start time equal to the stop time means no window is
        /// scheduled, and the timer handler then does nothing.
        /// </summary>
        private cUHistoryItem _myHistory;
        private Timer m_executeTimer;
        private cUSoundRecorder _myRecorder;
        private cUTimerItem _myTimerReserve;
        /// <summary>
        /// Set true only by StartRecord when a recorder is present, and cleared by StopRecord; it
        /// decides whether the timer looks for a stop or a start.
        /// </summary>
        private bool _active;
        private cUDevice _myDevice;
        private cUCodec _myCodec;
        /// <summary>
        /// Snapshot of the recorder's own device settings, taken in StartRecord and copied back in
        /// StopRecord.
        /// </summary>
        private cUDevice _recorderDevice;

        /// <summary>
        /// Raised from the timer's Elapsed handler, which System.Timers.Timer runs on a thread-pool
        /// thread, since no SynchronizingObject is set here.
        /// </summary>
        public event RecordStatusEventHandler RecordStatus;

        public cUCoordinator()
        {
            // Start and stop are both set to now so the timer stays idle until UpdateTimer fills
            // in a real window.
            _myHistory = new cUHistoryItem();
            _myHistory.StartTime = DateTime.Now;
            _myHistory.StopTime = DateTime.Now;

            // The timer is only created here; StartTimer starts it.
            m_executeTimer = new Timer();
            m_executeTimer.Elapsed += new ElapsedEventHandler(m_executeTimer_Elapsed);
            m_executeTimer.Interval = 1000; //１秒
            m_executeTimer.AutoReset = true;
        }

        private void m_executeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Equal start and stop times mean no schedule, so the tick is ignored.
            if (_myHistory != null && _myHistory.StartTime != _myHistory.StopTime)
            {
                if (_active)
                {
                    if (_myHistory.StopTime < DateTime.Now)
                    {
                        // With no subscriber nothing changes, and the same condition is seen again
                        // on every tick.
                        if (RecordStatus != null)
                        {
                            // The timer is paused while handlers run so a later tick cannot raise
                            // a second event meanwhile. The null check covers a handler that calls
                            // Dispose, which sets the timer to null.
                            m_executeTimer.Stop();
                            RecordStatus(this, new RecordStatusEventArgs(RecordStatusEventArgs.RecordStatus.Stop));
                            if (m_executeTimer != null)
                            {
                                m_executeTimer.Start();
                            }
                        }
                    }
                }
                else
                {
                    // Start fires only while the reserve is on. UpdateTimer turns IsOn off for a
                    // fixed-date reserve whose start already lies behind the reference time.
                    if (_myTimerReserve != null && _myTimerReserve.IsOn)
                    {
                        // Only the start time is checked, so a window whose start has already
                        // passed fires on the next tick.
                        if (_myHistory.StartTime <= DateTime.Now)
                        {
                            if (RecordStatus != null)
                            {
                                m_executeTimer.Stop();
                                RecordStatus(this, new RecordStatusEventArgs(RecordStatusEventArgs.RecordStatus.Start));
                                if (m_executeTimer != null)
                                {
                                    m_executeTimer.Start();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the next window relative to lastTime. With no reserve, _myHistory is left as it
        /// is.
        /// </summary>
        private void UpdateTimer(DateTime lastTime)
        {
            if (_myTimerReserve != null)
            {
                if (_myTimerReserve.IsFixday)
                {
                    _myHistory.StartTime = _myTimerReserve.FixDate + _myTimerReserve.StartTime;
                    _myHistory.StopTime = _myTimerReserve.FixDate + _myTimerReserve.StopTime;

                    // Overnight window: start 23:00 and stop 01:00 give a stop one day after the
                    // fixed date.
                    if (_myHistory.StopTime < _myHistory.StartTime)
                    {
                        _myHistory.StopTime += new TimeSpan(1, 0, 0, 0);
                    }

                    // This makes a fixed-date reservation fire once: after StopRecord passes its
                    // stop time, the start lies behind it and the reserve switches off.
                    if (_myHistory.StartTime < lastTime)
                    {
                        _myTimerReserve.IsOn = false;
                    }
                }
                else
                {
                    if (_myTimerReserve.IsEveryday)
                    {
                        // Stop is placed on lastTime's date, one day later when stop <= start.
                        // With start 09:00, stop 11:00 and lastTime 12:00, stop 11:00 has passed,
                        // so both move to tomorrow. With lastTime 10:00 the window is today and
                        // already open.
                        _myHistory.StopTime = lastTime.Date + _myTimerReserve.StopTime + new TimeSpan(_myTimerReserve.StopTime <= _myTimerReserve.StartTime ? 1 : 0, 0, 0, 0);
                        if (_myHistory.StopTime <= lastTime)
                        {
                            _myHistory.StopTime += new TimeSpan(1, 0, 0, 0);
                            _myHistory.StartTime = lastTime.Date + _myTimerReserve.StartTime + new TimeSpan(1, 0, 0, 0);
                        }
                        else
                        {
                            _myHistory.StartTime = lastTime.Date + _myTimerReserve.StartTime;
                        }

                        // Keeps the stop time after the start time whichever branch ran.
                        if (_myHistory.StopTime <= _myHistory.StartTime)
                        {
                            _myHistory.StopTime += new TimeSpan(1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        bool[] mInclude = null;

                        DateTime[] mStart;
                        DateTime[] mStop;

                        DayOfWeek lastDay = lastTime.DayOfWeek;

                        // Rotates the weekday flags so index 0 is lastTime's own day and index i
                        // is i days later.
                        switch (lastDay)
                        {
                            case DayOfWeek.Sunday:
                                mInclude = new bool[] { _myTimerReserve.IsSunday, _myTimerReserve.IsMonday, _myTimerReserve.IsTuesday, _myTimerReserve.IsWednesday,
                                _myTimerReserve.IsThursday, _myTimerReserve.IsFriday, _myTimerReserve.IsSaturday };
                                break;
                            case DayOfWeek.Monday:
                                mInclude = new bool[] { _myTimerReserve.IsMonday, _myTimerReserve.IsTuesday, _myTimerReserve.IsWednesday, _myTimerReserve.IsThursday,
                                _myTimerReserve.IsFriday, _myTimerReserve.IsSaturday, _myTimerReserve.IsSunday};
                                break;
                            case DayOfWeek.Tuesday:
                                mInclude = new bool[] { _myTimerReserve.IsTuesday, _myTimerReserve.IsWednesday, _myTimerReserve.IsThursday, _myTimerReserve.IsFriday,
                                _myTimerReserve.IsSaturday, _myTimerReserve.IsSunday, _myTimerReserve.IsMonday, };
                                break;
                            case DayOfWeek.Wednesday:
                                mInclude = new bool[] {_myTimerReserve.IsWednesday, _myTimerReserve.IsThursday, _myTimerReserve.IsFriday, _myTimerReserve.IsSaturday,
                                _myTimerReserve.IsSunday, _myTimerReserve.IsMonday, _myTimerReserve.IsTuesday };
                                break;
                            case DayOfWeek.Thursday:
                                mInclude = new bool[] {_myTimerReserve.IsThursday, _myTimerReserve.IsFriday, _myTimerReserve.IsSaturday, _myTimerReserve.IsSunday,
                                _myTimerReserve.IsMonday, _myTimerReserve.IsTuesday, _myTimerReserve.IsWednesday };
                                break;
                            case DayOfWeek.Friday:
                                mInclude = new bool[] {_myTimerReserve.IsFriday, _myTimerReserve.IsSaturday, _myTimerReserve.IsSunday, _myTimerReserve.IsMonday,
                                _myTimerReserve.IsTuesday, _myTimerReserve.IsWednesday, _myTimerReserve.IsThursday };
                                break;
                            case DayOfWeek.Saturday:
                                mInclude = new bool[] { _myTimerReserve.IsSaturday, _myTimerReserve.IsSunday, _myTimerReserve.IsMonday, _myTimerReserve.IsTuesday,
                                _myTimerReserve.IsWednesday, _myTimerReserve.IsThursday, _myTimerReserve.IsFriday };
                                break;
                        }


                        mStart = new DateTime[7];
                        mStop = new DateTime[7];

                        // For each enabled day, the same rule as every-day mode is applied, offset
                        // by i days. A window whose stop has already passed moves forward a whole
                        // week.
                        for (int i = 0; i < 7; i++)
                        {
                            if (mInclude[i])
                            {
                                mStop[i] = lastTime.Date + _myTimerReserve.StopTime + new TimeSpan(i + (_myTimerReserve.StopTime <= _myTimerReserve.StartTime ? 1 : 0), 0, 0, 0);
                                if (mStop[i] <= lastTime)
                                {
                                    mStop[i] += new TimeSpan(7, 0, 0, 0);
                                    mStart[i] = lastTime.Date + _myTimerReserve.StartTime + new TimeSpan(i + 7, 0, 0, 0);
                                }
                                else
                                {
                                    mStart[i] = lastTime.Date + _myTimerReserve.StartTime + new TimeSpan(i, 0, 0, 0);
                                }

                                if (mStop[i] <= mStart[i])
                                {
                                    mStop[i] += new TimeSpan(1, 0, 0, 0);
                                }
                            }
                        }

                        // Takes the first enabled day as the starting candidate. If no day is
                        // enabled, _myHistory is left unchanged.
                        for (int i = 0; i < 7; i++)
                        {
                            if (mInclude[i])
                            {
                                _myHistory.StartTime = mStart[i];
                                _myHistory.StopTime = mStop[i];
                                break;
                            }
                        }
                                                
                        // Keeps the candidate with the earliest stop. Take lastTime Monday 12:00,
                        // with Monday and Wednesday enabled from 09:00 to 11:00. Monday's window
                        // moves to next week, so Wednesday 09:00–11:00 wins.
                        for (int i = 0; i < 7; i++)
                        {
                            if (mInclude[i] && _myHistory.StopTime > mStop[i])
                            {
                                _myHistory.StartTime = mStart[i];
                                _myHistory.StopTime = mStop[i];
                            }
                        }

                    }
                }
            }
        }

        public void StartTimer()
        {
            // The first window is computed from the current time before polling begins.
            UpdateTimer(DateTime.Now);
            m_executeTimer.Start();
        }

        public void StopTimer()
        {
            m_executeTimer.Stop();
        }

        public void SetDelay(TimeSpan delay)
        {
            // Moves the stop time to the given duration after the current start.
            _myHistory.StopTime = _myHistory.StartTime + delay;
        }

        /// <summary>
        /// MyDevice must be set, since its Name is read before any other check. The history fields
        /// are written even when no recorder is assigned.
        /// </summary>
        public void StartRecord(string folderPath, string fileName)
        {
            _myHistory.FileName = fileName;
            _myHistory.DeviceName = _myDevice.Name;
            _myHistory.FolderName = folderPath;
            _myHistory.IsRecording = true;
            if (_myTimerReserve != null)
            {
                _myTimerReserve.IsRecording = true;
            }

            if (_myRecorder != null)
            {
                string recordFile = System.IO.Path.Combine(folderPath, fileName);

                // 録音デバイス自身の設定は、録音が終わったら戻す
                _recorderDevice = _myRecorder.Device.Clone();
                // The recorder's device takes on MyDevice's settings before recording starts.
                _myRecorder.Device.Copy(_myDevice);
                _myRecorder.StartRecord(recordFile, _myCodec);
                _myRecorder.SetInputPinValue(_myDevice, false);
                _active = true;

                // Any attribute file at the path derived from the new recording's path is deleted.
                string attributePath = cUPathUtility.GetAttributeFilePath(recordFile);

                if (System.IO.File.Exists(attributePath))
                {
                    System.IO.File.Delete(attributePath);
                }
            }
        }

        public void StopRecord()
        {
            // The scheduled stop time is captured before it is overwritten with the real stop
            // time, so the next window is computed from the planned end.
            DateTime lastTime = _myHistory.StopTime;

            if (_myRecorder != null)
            {
                // This relies on StartRecord having taken the snapshot; the recorder's device gets
                // its own settings back before recording stops.
                _myRecorder.SetInputPinValue(_recorderDevice, false);
                _myRecorder.Device.Copy(_recorderDevice);
                _myRecorder.StopRecord();
                _myHistory.StopTime = DateTime.Now;
                _myHistory.IsRecording = false;
                if (_myTimerReserve != null)
                {
                    _myTimerReserve.IsRecording = false;
                }
                _active = false;
            }
            
            // The finished item is replaced, so it survives only where a caller kept a reference
            // through MyHistory.
            _myHistory = new cUHistoryItem();
            
            DateTime now = DateTime.Now;
            _myHistory.StartTime = now;
            _myHistory.StopTime = now;

            // Runs after the reset; with a fixed-date reserve this normally switches the reserve
            // off.
            UpdateTimer(lastTime);
        }

        public cUHistoryItem MyHistory
        {
            get { return _myHistory; }
            set { _myHistory = value; }
        }

        public cUSoundRecorder MyRecorder
        {
            get { return _myRecorder; }
            set { _myRecorder = value; }
        }

        public cUTimerItem MyTimerReserve
        {
            get { return _myTimerReserve; }
            set { _myTimerReserve = value; }
        }

        public bool Active
        {
            // Read-only; only StartRecord and StopRecord change it.
            get { return _active; }
        }

        public cUDevice MyDevice
        {
            get { return _myDevice; }
            set { _myDevice = value; }
        }

        public cUCodec MyCodec
        {
            get { return _myCodec; }
            set { _myCodec = value; }
        }
        
        public void Dispose()
        {
            // Clearing the history makes a tick that is already running skip its work. The timer
            // is set to null, so StartTimer and StopTimer cannot be used after this.
            _myHistory = null;
            m_executeTimer.Stop();
            m_executeTimer.Elapsed -= new ElapsedEventHandler(m_executeTimer_Elapsed);
            m_executeTimer.Dispose();
            m_executeTimer = null;
        }
    }
}
