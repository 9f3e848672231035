/*
 * Holds a monthly trigger that fires on chosen weekdays of one week of the month, in chosen
 * months; TaskTrigger stores it inside its union. The three setters and the constructor each check
 * the incoming value before storing it and throw InvalidEnumArgumentException when it is out of
 * range. A value built through them therefore keeps every field in range.
 */
using System;
using System.ComponentModel;

namespace MusicExtractor.TaskSchedulers
{
    /// <summary>
    /// 月の特定曜日のみで実行されるトリガを表します。
    /// </summary>
    public struct MonthlyDayOfWeekTrigger
    {
        /// <summary>
        /// 特定曜日に行われる月の、どの週に出動するか。
        /// </summary>
        private WhichWeek whichWeek;
        /// <summary>
        /// 実行する曜日。
        /// </summary>
        private DaysOfWeek daysOfWeek;
        /// <summary>
        /// タスクを走らせる月。
        /// </summary>
        private Months months;

        /// <summary>
        /// 月に一度の実行のために、どの週に出動するかを取得・設定します。
        /// </summary>
        public WhichWeek WhichWeek
        {
            get
            {
                return whichWeek;
            }
            set
            {
                // IsDefined accepts only named members, so 1 through 5 (FirstWeek to LastWeek)
                // pass while 0 or 6 throw. WhichWeek is not a flags enum, so combinations are not
                // allowed.
                if (!Enum.IsDefined(typeof(WhichWeek), value))
                {
                    throw new InvalidEnumArgumentException("value", (short)value, typeof(WhichWeek));
                }
                whichWeek = value;
            }
        }
        /// <summary>
        /// 実行される曜日のセット。
        /// </summary>
        public DaysOfWeek DaysOfWeek
        {
            get
            {
                return daysOfWeek;
            }
            set
            {
                // This is a numeric range test rather than IsDefined, because a combination such
                // as Monday|Friday (0x22) is valid but is not a named member. Anything from 0 to
                // 0x7F passes, while 0x80 or any negative short throws.
                if (value < DaysOfWeek.None || value > (DaysOfWeek.Sunday | DaysOfWeek.Monday | DaysOfWeek.Tuesday | DaysOfWeek.Wednesday | DaysOfWeek.Thursday | DaysOfWeek.Friday | DaysOfWeek.Saturday))
                {
                    throw new InvalidEnumArgumentException("value", (short)value, typeof(DaysOfWeek));
                }
                daysOfWeek = value;
            }
        }
        /// <summary>
        /// タスクを実行する月のセットを取得・設定します。
        /// </summary>
        public Months Months
        {
            get
            {
                return months;
            }
            set
            {
                // Uses the same range test for months. All twelve bits together give 0x0FFF, so
                // January|March (0x0005) passes and 0x1000 throws.
                if (value < Months.None || value > (Months.January | Months.February | Months.March | Months.April | Months.May | Months.June | Months.July | Months.August | Months.September | Months.October | Months.November | Months.December))
                {
                    throw new InvalidEnumArgumentException("value", (short)value, typeof(Months));
                }
                months = value;
            }
        }

        /// <summary>
        /// パラメータ別に、新たな <see cref="MonthlyDayOfWeekTrigger"/> インスタンスを生成します。
        /// </summary>
        /// <param name="months">タスクを実行したい月のビットマスクを示す <see cref="Months"/> 値。</param>
        /// <param name="whichWeek">どの週に出動するか、を示す <see cref="WhichWeek"/> 値。</param>
        /// <param name="daysOfWeek">実行する曜日。
        /// 複数のトリガをつくる事の出来る複数言語対応タスクとは違い、異なる曜日でトリガーすることの出来る複数トリガタスクは、複数のトリガをつくる事ができません。
        /// 従って、<see cref="DaysOfWeek"/> 値は複数の曜日に対し行うことができなければいけないため、<see cref="DaysOfWeek.None"/> 以外をビットフォールで指定する必要があります。</param>
        public MonthlyDayOfWeekTrigger(Months months, WhichWeek whichWeek, DaysOfWeek daysOfWeek)
        {
            // All three arguments are checked before any field is assigned, so a rejected call
            // never yields a partly set trigger. The tests match the property setters.
            if (months < Months.None || months > (Months.January | Months.February | Months.March | Months.April | Months.May | Months.June | Months.July | Months.August | Months.September | Months.October | Months.November | Months.December))
            {
                throw new InvalidEnumArgumentException("months", (short)months, typeof(Months));
            }
            if (!Enum.IsDefined(typeof(WhichWeek), whichWeek))
            {
                throw new InvalidEnumArgumentException("whichWeek", (short)whichWeek, typeof(WhichWeek));
            }
            if (daysOfWeek < DaysOfWeek.None || daysOfWeek > (DaysOfWeek.Sunday | DaysOfWeek.Monday | DaysOfWeek.Tuesday | DaysOfWeek.Wednesday | DaysOfWeek.Thursday | DaysOfWeek.Friday | DaysOfWeek.Saturday))
            {
                throw new InvalidEnumArgumentException("daysOfWeek", (short)daysOfWeek, typeof(DaysOfWeek));
            }

            // The fields are assigned directly because, in a struct constructor, the properties
            // cannot be used until every field is assigned; the checks above already cover the
            // values.
            this.months = months;
            this.whichWeek = whichWeek;
            this.daysOfWeek = daysOfWeek;
        }
    }
}
