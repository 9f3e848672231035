/*
 * Represents one schedule trigger as a managed object whose instance fields are laid out like the
 * native trigger record, so it can be marshalled directly. The constructors set the start date and
 * time. A SetAs method then chooses the schedule kind, writing any kind-specific payload into the
 * shared union and recording the kind in triggerType. The matching GetAs method returns that
 * payload only when triggerType agrees, which keeps callers from reading union bytes written for
 * another kind. Range checks sit in the property setters.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using MusicExtractor.TaskSchedulers.Interop;

namespace MusicExtractor.TaskSchedulers
{
    /// <summary>
    /// Sequential layout with 2-byte packing makes the instance fields, in declaration order, the
    /// marshalled record; static fields are not part of it. Reordering, adding or removing instance
    /// fields changes both the layout and the size computed in the static constructor.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public sealed class TaskTrigger : ICloneable
    {
        /// <summary>
        /// <see cref="TaskTrigger"/> 構造体の実体のサイズが代入される。
        /// </summary>
        static readonly short structSize;

        /// <summary>
        /// <see cref="TaskTrigger"/> を初期化します。
        /// </summary>
        public TaskTrigger()
            : this(DateTime.Now)
        {
        }

        /// <summary>
        /// 構造体のサイズ
        /// </summary>
        short triggerSize = structSize;
        /// <summary>
        /// 予約済み
        /// </summary>
        short reserved1;
        /// <summary>
        /// 開始年
        /// </summary>
        short beginYear;
        /// <summary>
        /// 開始月
        /// </summary>
        short beginMonth;
        /// <summary>
        /// 開始日
        /// </summary>
        short beginDay;
        /// <summary>
        /// 終了年
        /// </summary>
        short endYear;
        /// <summary>
        /// 終了月
        /// </summary>
        short endMonth;
        /// <summary>
        /// 終了日
        /// </summary>
        short endDay;
        /// <summary>
        /// 開始時間
        /// </summary>
        short startHour;
        /// <summary>
        /// 開始分
        /// </summary>
        short startMinute;
        /// <summary>
        /// 間隔実行の継続時間。
        /// </summary>
        int minutesDuration;
        /// <summary>
        /// 間隔実行の間隔。
        /// </summary>
        int minutesInterval;
        /// <summary>
        /// トリガのフラグ。
        /// </summary>
        TriggerFlags flags;
        /// <summary>
        /// トリガの種類。
        /// </summary>
        TriggerType triggerType;
        /// <summary>
        /// <see cref="MusicExtractor.TaskSchedulers.TriggerType"/> 型に依存する構造体等。
        /// </summary>
        TriggerTypeUnion union = new TriggerTypeUnion();
        /// <summary>
        /// 予約済み。
        /// </summary>
        short reserved2;
        /// <summary>
        /// ランダム遅延での指定分の最大数。
        /// </summary>
        short randomMinutesInterval;

        /// <summary>
        /// 開始日時を指定して、<see cref="TaskTrigger"/> を初期化します。
        /// </summary>
        /// <param name="startDateTime">トリガの開始日付と開始時刻。</param>
        public TaskTrigger(DateTime startDateTime)
        {
            // Goes through the property so the year check and the split into separate year, month,
            // day, hour and minute fields apply. triggerType stays at its default value 0, which
            // is Once, until a SetAs method is called.
            this.StartDateTime = startDateTime;
        }

        #region Properties

        /// <summary>
        /// トリガの開始日付と開始時刻の組み合わせを取得・設定します。
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                // Rebuilds the value from the stored parts with seconds fixed at 0, so a start set
                // at 13:45:30 reads back as 13:45:00 on the same day.
                return new DateTime(this.beginYear, this.beginMonth, this.beginDay, this.startHour, this.startMinute, 0);
            }
            set
            {
                // Years before 1601 are rejected before any field changes, so a failed set leaves
                // the previous start intact.
                if (value.Year < 1601)
                {
                    throw new ArgumentOutOfRangeException("value", value, "1601 よりも小さい値が指定されました。");
                }
                // These casts to short cannot lose data: DateTime years stop at 9999 and the other
                // parts are smaller.
                this.beginYear = (short)value.Year;
                this.beginMonth = (short)value.Month;
                this.beginDay = (short)value.Day;
                this.startHour = (short)value.Hour;
                this.startMinute = (short)value.Minute;
            }
        }

        /// <summary>
        /// トリガの終了日付を取得・設定します。設定されていなければ DateTime.MinValue です。
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                // endYear stays 0 until EndDate is first set, because the constructors never touch
                // it. The getter reads 0 as no end date and returns DateTime.MinValue instead of
                // building an invalid date.
                if (this.endYear == 0)
                {
                    return DateTime.MinValue;
                }
                return new DateTime(this.endYear, this.endMonth, this.endDay);
            }
            set
            {
                // Only the date parts are stored and the time of day is dropped. Flags is not
                // changed here; HasEndDate is set separately through Flags.
                if (value.Year < 1601)
                {
                    throw new ArgumentOutOfRangeException("value", value, "1601 よりも小さい値が指定されました。");
                }
                this.endYear = (short)value.Year;
                this.endMonth = (short)value.Month;
                this.endDay = (short)value.Day;
            }
        }

        /// <summary>
        /// 間隔実行の継続時間を最低単位「分」で取得・設定します。
        /// </summary>
        public TimeSpan TaskDuration
        {
            get
            {
                // The field holds whole minutes, and the uint cast does not alter it because the
                // setter keeps it non-negative.
                return TimeSpan.FromMinutes((uint)this.minutesDuration);
            }
            set
            {
                // TotalMinutes is truncated toward zero, so 90 seconds (1.5 minutes) is stored as
                // 1 and 59 seconds as 0. The long cast lets the range test catch values above
                // int.MaxValue before they are narrowed.
                var result = (long)value.TotalMinutes;
                if (result < 0 || result > int.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("value", value, "マイナスの値、または 2147483647 分よりも大きい値にはできません。");
                }
                this.minutesDuration = (int)result;
            }
        }

        /// <summary>
        /// <see cref="TaskTrigger.TaskDuration"/> プロパティの設定後、指定された時間の回数ごとに制御をチェックする間隔を最低単位「分」で取得・設定します。
        /// </summary>
        public TimeSpan WatchInterval
        {
            get
            {
                return TimeSpan.FromMinutes((uint)this.minutesInterval);
            }
            set
            {
                // This follows the same truncation and range rule as TaskDuration; for example, 10
                // minutes 30 seconds is stored as 10.
                var result = (long)value.TotalMinutes;
                if (result < 0 || result > int.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("value", value, "マイナスの値、または 2147483647 分よりも大きい値にはできません。");
                }
                this.minutesInterval = (int)result;
            }
        }

        /// <summary>
        /// トリガのフラグを取得・設定します。
        /// </summary>
        public TriggerFlags Flags
        {
            get
            {
                return flags;
            }
            set
            {
                // The three flags combine to at most 7 (1|2|4), so the range test admits every
                // combination from 0 to 7 and throws for 8 or any negative value.
                if (value < TriggerFlags.None || value > (TriggerFlags.Disabled | TriggerFlags.HasEndDate | TriggerFlags.KillAtDurationEnd))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(TriggerFlags));
                }
                this.flags = value;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// 一度きりの実行を指示します。
        /// </summary>
        public void SetAsOnce()
        {
            // Only the kind changes, and the union keeps whatever payload an earlier SetAs call
            // wrote. The GetAs methods refuse to read that payload once the kind is Once; the same
            // holds for the three other parameterless kinds below.
            this.triggerType = TriggerType.Once;
        }

        /// <summary>
        /// アイドル状態時に一度実行を指示します。
        /// </summary>
        public void SetAsOnIdle()
        {
            this.triggerType = TriggerType.OnIdle;
        }

        /// <summary>
        /// ユーザ権限がシステムレベルの場合、システム起動時に一度実行を指示します。
        /// </summary>
        public void SetAsAtSystemStart()
        {
            this.triggerType = TriggerType.AtSystemStart;
        }

        /// <summary>
        /// ユーザログオン後に一度実行を指示します。
        /// </summary>
        public void SetAsAtLogon()
        {
            this.triggerType = TriggerType.AtLogon;
        }

        /// <summary>
        /// 日次トリガを設定します。
        /// </summary>
        /// <param name="daily"> 日次トリガ構造体</param>
        public void SetAsDaily(DailyTrigger daily)
        {
            // The payload is written before the kind is switched, so the union and triggerType
            // agree once the method returns. The write also overwrites any weekly or monthly
            // payload held in the same bytes.
            this.union.Daily = daily;
            this.triggerType = TriggerType.Daily;
        }

        /// <summary>
        /// パラメータ別に、日次トリガを設定します。
        /// </summary>
        /// <param name="daysInterval">頻度。</param>
        public void SetAsDaily(int daysInterval)
        {
            // Builds the payload and routes through SetAsDaily(DailyTrigger), so the union write
            // and the kind change happen in one place.
            this.SetAsDaily(new DailyTrigger(daysInterval));
        }

        /// <summary>
        /// 日次トリガを設定します。
        /// </summary>
        public void SetAsDaily()
        {
            // An interval of 1 means every day.
            this.SetAsDaily(new DailyTrigger(1));
        }

        /// <summary>
        /// 週次トリガを設定します。
        /// </summary>
        /// <param name="weekly"> 週次トリガ構造体</param>
        public void SetAsWeekly(WeeklyTrigger weekly)
        {
            this.union.Weekly = weekly;
            this.triggerType = TriggerType.Weekly;
        }

        /// <summary>
        /// パラメータ別に、週次トリガを設定します。 
        /// 頻度は 1 として指定されます。
        /// </summary>
        /// <param name="daysOfWeek"> 実行する曜日。 </param>
        public void SetAsWeekly(DaysOfWeek daysOfWeek)
        {
            // The one-argument form fixes the interval at 1, meaning every week, and delegates to
            // the two-argument path.
            this.SetAsWeekly(new WeeklyTrigger(1, daysOfWeek));
        }

        /// <summary>
        /// パラメータ別に、週次トリガを設定します。
        /// </summary>
        /// <param name="weeksInterval"> 何週間ごとに実行するか指定します。 </param>
        /// <param name="daysOfWeek">実行する曜日。</param>
        public void SetAsWeekly(int weeksInterval, DaysOfWeek daysOfWeek)
        {
            this.SetAsWeekly(new WeeklyTrigger(weeksInterval, daysOfWeek));
        }

        /// <summary>
        /// 月次トリガを設定します。
        /// </summary>
        /// <param name="monthly">月次トリガ構造体</param>
        public void SetAsMonthlyDate(MonthlyDateTrigger monthly)
        {
            this.union.MonthlyDate = monthly;
            this.triggerType = TriggerType.MonthlyDate;
        }

        /// <summary>
        /// パラメータ別に、月次トリガを設定します。
        /// </summary>
        /// <param name="months">タスクを実行したい月のビットマスクを示す Months 値</param>
        /// <param name="enabledDays">トリガを有効にする日付の配列</param>
        public void SetAsMonthlyDate(Months months, int[] enabledDays)
        {
            // Builds the payload locally and hands it to SetAsMonthlyDate(MonthlyDateTrigger). If
            // setting the months or enabling the days throws, the union and trigger kind are left
            // unchanged.
            MonthlyDateTrigger monthlyDate = new MonthlyDateTrigger();
            monthlyDate.Months = months;
            monthlyDate.SetDaysEnabled(enabledDays, true);
            this.SetAsMonthlyDate(monthlyDate);
        }

        /// <summary>
        /// 月次トリガを設定します。
        /// </summary>
        /// <param name="monthly">月次トリガ構造体</param>
        public void SetAsMonthlyDayOfWeek(MonthlyDayOfWeekTrigger monthly)
        {
            this.union.MonthlyDayOfWeek = monthly;
            this.triggerType = TriggerType.MonthlyDayOfWeek;
        }

        /// <summary>
        /// 月次トリガを設定します。
        /// </summary>
        /// <param name="months">タスクを実行したい月のビットマスクを示す Months 値</param>
        /// <param name="whichWeek">どの週に出動するか</param>
        /// <param name="daysOfWeek">実行する曜日。
        /// 複数のトリガをつくる事の出来る複数言語対応タスクとは違い、異なる曜日でトリガーすることの出来る複数トリガタスクは、複数のトリガをつくる事ができません。
        /// 従って、<see cref="DaysOfWeek"/> 値は複数の曜日に対し行うことができなければいけないため、<see cref="DaysOfWeek.None"/> 以外をビットフォールで指定する必要があります。</param>
        public void SetAsMonthlyDayOfWeek(Months months, WhichWeek whichWeek, DaysOfWeek daysOfWeek)
        {
            // The MonthlyDayOfWeekTrigger constructor validates all three arguments, so an
            // out-of-range value throws before the union or trigger kind changes.
            this.SetAsMonthlyDayOfWeek(new MonthlyDayOfWeekTrigger(months, whichWeek, daysOfWeek));
        }

        #endregion

        #region Auxiliary Functions
        /// <summary>
        /// トリガの種類を取得します。
        /// </summary>
        public TriggerType TriggerType
        {
            get
            {
                return this.triggerType;
            }
        }

        /// <summary>
        /// 日次トリガとして、この <see cref="TaskTrigger"/> インスタンスを取得します。
        /// </summary>
        /// <returns>日次トリガ構造体。</returns>
        /// <exception cref="System.InvalidOperationException"><see cref="TaskTrigger.TriggerType"/> プロパティに、<see cref="TriggerType.Daily"/> として設定されていない。</exception>
        public DailyTrigger GetAsDaily()
        {
            // This guard keeps union reads meaningful: after SetAsWeekly, the same bytes would
            // otherwise be reinterpreted as a daily payload.
            if (this.TriggerType != TriggerType.Daily)
            {
                throw new InvalidOperationException("現在のトリガタイプが TriggerType.Daily ではありません。");
            }
            return this.union.Daily;
        }

        /// <summary>
        /// 週次トリガとして、この <see cref="TaskTrigger"/> インスタンスを取得します。
        /// </summary>
        /// <returns>週次トリガ構造体。</returns>
        /// <exception cref="System.InvalidOperationException"><see cref="TaskTrigger.TriggerType"/> プロパティに、<see cref="TriggerType.Weekly"/> として設定されていない。</exception>
        public WeeklyTrigger GetAsWeekly()
        {
            if (this.TriggerType != TriggerType.Weekly)
            {
                throw new InvalidOperationException("現在のトリガタイプが TriggerType.Weekly ではありません。");
            }
            return this.union.Weekly;
        }

        /// <summary>
        /// 月次トリガとして、この <see cref="TaskTrigger"/> インスタンスを取得します。
        /// </summary>
        /// <returns>月次トリガ構造体。</returns>
        /// <exception cref="System.InvalidOperationException"><see cref="TaskTrigger.TriggerType"/> プロパティに、<see cref="TriggerType.MonthlyDate"/> として設定されていない。</exception>
        public MonthlyDateTrigger GetAsMonthlyDate()
        {
            if (this.TriggerType != TriggerType.MonthlyDate)
            {
                throw new InvalidOperationException("現在のトリガタイプが TriggerType.MonthlyDate ではありません。");
            }
            return this.union.MonthlyDate;
        }

        /// <summary>
        /// 月次トリガとして、この <see cref="TaskTrigger"/> インスタンスを取得します。
        /// </summary>
        /// <returns>月次トリガ構造体。</returns>
        /// <exception cref="System.InvalidOperationException"><see cref="TaskTrigger.TriggerType"/> プロパティに、<see cref="TriggerType.MonthlyDayOfWeek"/> として設定されていない。</exception>
        public MonthlyDayOfWeekTrigger GetAsMonthlyDayOfWeek()
        {
            if (this.TriggerType != TriggerType.MonthlyDayOfWeek)
            {
                throw new InvalidOperationException("現在のトリガタイプが TriggerType.MonthlyDayOfWeek ではありません。");
            }
            return this.union.MonthlyDayOfWeek;
        }
        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            // MemberwiseClone copies every field, with the union copied by value, so the clone
            // starts with the same kind, payload, times and flags as this trigger.
            return this.MemberwiseClone();
        }
        public TaskTrigger Clone()
        {
            // This is the typed counterpart of the explicit interface method, so callers get a
            // TaskTrigger without a cast.
            return (TaskTrigger)this.MemberwiseClone();
        }
        #endregion

        static TaskTrigger()
        {
            // Runs before any instance is created, so the triggerSize initializer in each instance
            // sees the marshalled size of the record made of the instance fields.
            structSize = (short)Marshal.SizeOf(typeof(TaskTrigger));
        }

    }
}
