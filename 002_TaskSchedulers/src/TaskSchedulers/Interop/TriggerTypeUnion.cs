/*
 * Overlays the four per-kind trigger payloads on the same bytes, like a native union. Every field
 * sits at offset 0, so the struct is as large as its biggest member, and writing through one
 * property overwrites what the others read. TaskTrigger embeds one of these and records in its
 * trigger kind which view was last written.
 */
using System.Runtime.InteropServices;

namespace MusicExtractor.TaskSchedulers.Interop
{
    /// <summary>
    /// ユニオン型データを格納する構造体。
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    struct TriggerTypeUnion
    {
        /// <summary>
        /// 日次トリガ。
        /// </summary>
        [FieldOffset(0)]
        DailyTrigger daily;
        /// <summary>
        /// 週次トリガ。
        /// </summary>
        [FieldOffset(0)]
        WeeklyTrigger weekly;
        /// <summary>
        /// 月次、日付指定トリガ。
        /// </summary>
        [FieldOffset(0)]
        MonthlyDateTrigger monthlyDate;
        /// <summary>
        /// 月次、曜日指定トリガ。
        /// </summary>
        [FieldOffset(0)]
        MonthlyDayOfWeekTrigger monthlyDayOfWeek;

        /// <summary>
        /// 日次トリガを取得・設定します。
        /// </summary>
        public DailyTrigger Daily
        {
            get
            {
                // Reads the shared bytes as a daily payload whatever was stored last;
                // TaskTrigger.GetAsDaily checks the trigger kind before relying on this.
                return this.daily;
            }
            set
            {
                this.daily = value;
            }
        }
        /// <summary>
        /// 週次トリガを取得・設定します。
        /// </summary>
        public WeeklyTrigger Weekly
        {
            get
            {
                return this.weekly;
            }
            set
            {
                this.weekly = value;
            }
        }
        /// <summary>
        /// 月次、日付指定トリガを取得・設定します。
        /// </summary>
        public MonthlyDateTrigger MonthlyDate
        {
            get
            {
                return this.monthlyDate;
            }
            set
            {
                // Overwrites the leading bytes that Daily, Weekly and MonthlyDayOfWeek also read.
                this.monthlyDate = value;
            }
        }
        /// <summary>
        /// 月次、曜日指定トリガを取得・設定します。
        /// </summary>
        public MonthlyDayOfWeekTrigger MonthlyDayOfWeek
        {
            get
            {
                return this.monthlyDayOfWeek;
            }
            set
            {
                this.monthlyDayOfWeek = value;
            }
        }
    }
}
