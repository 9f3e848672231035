using System;
using System.Runtime.InteropServices;

namespace MusicExtractor.Unmanaged
{
    /// <summary>
    /// アンマネージ API 等でよく使用される SYSTEMTIME 構造体のマネージクラス。
    /// このクラスは、不変です。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class SystemTimeClass : IFormattable, IComparable, IComparable<SystemTimeClass>, IEquatable<SystemTimeClass>
    {
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す年。
        /// <para>設定可能な場合、1 から 9999 までを表す <see cref="Int16"/> 値。</para>
        /// </summary>
        short year;
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す月。
        /// <para>設定可能な場合、1 から 12 までを表す <see cref="Int16"/> 値。</para>
        /// </summary>
        short month;
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す曜日。
        /// <para>設定可能な場合、0 から 6 までを表す <see cref="Int16"/> 値。0 が日曜日。</para>
        /// </summary>
        short dayOfWeek;
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す日付。
        /// <para>設定可能な場合、"year" 値と "month" 値で設定された月に対し、0 から 当てはまる月の日数まで。</para>
        /// </summary>
        short day;
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す時間。
        /// <para>設定可能な場合、0 から 23 までを表す <see cref="Int16"/> 値。</para>
        /// </summary>
        short hour;
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す分。
        /// <para>設定可能な場合、0 から 59 までを表す <see cref="Int16"/> 値。</para>
        /// </summary>
        short minute;
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す秒。
        /// <para>設定可能な場合、0 から 59 までを表す <see cref="Int16"/> 値。</para>
        /// </summary>
        short second;
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示すミリ秒。
        /// <para>設定可能な場合、0 から 999 までを表す <see cref="Int16"/> 値。</para>
        /// </summary>
        short millisecond;

        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す年を取得します。
        /// </summary>
        public short Year
        {
            get
            {
                return this.year;
            }
        }
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す月を取得します。
        /// </summary>
        public short Month
        {
            get
            {
                return this.month;
            }
        }
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す曜日を取得します。
        /// </summary>
        public short DayOfWeek
        {
            get
            {
                return this.dayOfWeek;
            }
        }
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す日付を取得します。
        /// </summary>
        public short Day
        {
            get
            {
                return this.day;
            }
        }
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す時間を取得します。
        /// </summary>
        public short Hour
        {
            get
            {
                return this.hour;
            }
        }
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す分を取得します。
        /// </summary>
        public short Minute
        {
            get
            {
                return this.minute;
            }
        }
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示す秒を取得します。
        /// </summary>
        public short Second
        {
            get
            {
                return this.second;
            }
        }
        /// <summary>
        /// 現在の SystemTimeClass インスタンスが示すミリ秒を取得します。
        /// </summary>
        public short Millisecond
        {
            get
            {
                return this.millisecond;
            }
        }

        #region Object Override

        /// <summary>
        /// 現在の <see cref="SystemTimeClass"/> を、各フィールドに従って <see cref="String"/> オブジェクトに変換します。
        /// </summary>
        /// <returns>現在の <see cref="SystemTimeClass"/> の文字列表現。</returns>
        public override string ToString()
        {
            // All string forms go through DateTime, so an invalid instance throws
            // ArgumentOutOfRangeException from the DateTime constructor.
            return this.ToDateTime().ToString();
        }

        /// <summary>
        /// 指定された形式を使用して、現在の <see cref="SystemTimeClass"/> の文字列表現を返します。
        /// </summary>
        /// <param name="format"><see cref="String"/> 値になる形式。</param>
        /// <returns>形式のための <paramref name="format"/> パラメータを持つ現在の <see cref="SystemTimeClass"/>。</returns>
        public string ToString(string format)
        {
            return this.ToDateTime().ToString(format);
        }

        /// <summary>
        /// 指定した形式を使用して現在の <see cref="SystemTimeClass"/> オブジェクトの文字列表現を返します。
        /// </summary>
        /// <param name="format"><see cref="System.String"/> の値になる形式。</param>
        /// <param name="provider">書式指定のための <see cref="System.IFormatProvider"/> インターフェイス実装。</param>
        /// <returns
        /// ><paramref name="provider"/> と、形式のための <paramref name="format"/> パラメータを持つ現在の <see cref="SystemTimeClass"/>。</returns>
        public string ToString(string format, IFormatProvider provider)
        {
            return this.ToDateTime().ToString(format, provider);
        }

        /// <summary>
        /// 現在の SystemTimeClass インスタンスのハッシュ コードを返します。
        /// </summary>
        /// <returns>ハッシュ コード。</returns>
        public override int GetHashCode()
        {
            // The cast keeps only the low 32 bits, which drops year and month. Instances on the
            // same day and time in different months therefore share a hash, and a day of 16 or
            // more sets the sign bit. An invalid instance throws here.
            return (int)this.LocalValue;
        }

        /// <summary>
        /// 現在の <see cref="SystemTimeClass"/> オブジェクトが別の <see cref="System.Object"/> オブジェクトに等しいかどうかを判断します。
        /// </summary>
        /// <param name="value"><see cref="SystemTimeClass"/> と比較する <see cref="System.Object"/> オブジェクト。</param>
        /// <returns>渡された <paramref name="value"/> パラメータが現在の <see cref="SystemTimeClass"/> オブジェクトと等しい場合は、true を返します。それ以外の場合は、false を返します。</returns>
        public override bool Equals(object value)
        {
	        // Any other type, or null, becomes null and so compares unequal.
	        return this.Equals(value as SystemTimeClass);
        }

        #endregion

        /// <summary>
        /// 値の認識のための long 値を取得します。
        /// </summary>
        long LocalValue
        {
            get
            {
                // Packing fields outside these ranges would overlap the bit groups, so invalid
                // instances throw instead.
                if (this.IsInvalid)
                {
                    throw new InvalidOperationException("インスタンスが不正なパラメータを含んでいます。");
                }
                long year = this.Year;
                long month = this.Month;
                long day = this.Day;
                long hour = this.Hour;
                long minute = this.Minute;
                long second = this.Second;
                long millisecond = this.Millisecond;
                // The packed fields do not overlap. Millisecond takes 10 bits (999 < 1024), second
                // and minute take 6 bits each, hour and day take 5 each, month takes 4, and year
                // starts at bit 36. So the packed value orders instances chronologically: minute 1
                // second 0 is 1 << 16 = 65536, which is more than second 59 alone at 59 << 10 =
                // 60416. dayOfWeek is left out, so it never affects equality or ordering.
                return year << 36 | month << 32 | day << 27 | hour << 22 | minute << 16 | second << 10 | millisecond;
            }
        }

        #region Operator implements

        int IComparable.CompareTo(object value)
        {
	        // Null sorts before every instance.
	        if (value == null)
            {
		        return 1;
            }
	        var time = value as SystemTimeClass;
	        if (time == null)
            {
		        // A non-null value of another type cannot be ordered, so it throws instead of
		        // returning a sign.
		        throw new ArgumentException("オブジェクトは SystemTimeClass 型でなければなりません。", "value");
            }
	        return this.CompareTo(time);
        }

        /// <summary>
        /// この SystemTimeClass インスタンスを指定した SystemTimeClass インスタンスに対して比較し、この SystemTimeClass インスタンスがその SystemTimeClass インスタンスより小さいか、等しいか、または大きいかを示す数値を返します。
        /// </summary>
        /// <param name="value">この SystemTimeClass インスタンスと比較する SystemTimeClass インスタンス。</param>
        /// <returns>符号付き整数。</returns>
        public int CompareTo(SystemTimeClass value)
        {
            if (value == null)
            {
                return 1;
            }
            // Each packed value is below 2^50 (9999 < 2^14, shifted by 36), so the subtraction
            // cannot overflow a long.
            long difference = this.LocalValue - value.LocalValue;
            if (difference > 0L)
            {
                return 1;
            }
            // difference is not positive at this point, so this branch is reached only for
            // equality.
            if (difference >= 0L)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// SystemTimeClass インスタンスが指定された SystemTimeClass インスタンスより前、後か、または同時刻を比較します。
        /// </summary>
        /// <param name="time1">比較する最初のインスタンス。 </param>
        /// <param name="time2">比較する 2 番目のインスタンス。</param>
        /// <returns>符号付き整数。</returns>
        public static int Compare(SystemTimeClass time1, SystemTimeClass time2)
        {
            // A null time1 throws NullReferenceException, while a null time2 returns 1.
            return time1.CompareTo(time2);
        }

        /// <summary>
        /// 指定した SystemTimeClass インスタンスを、精度がミリ秒の DateTime 型に変換します。
        /// </summary>
        /// <returns>精度がミリ秒の DateTime 型。</returns>
        public DateTime ToDateTime()
        {
            // The result has DateTimeKind.Unspecified, and dayOfWeek is ignored.
            return new DateTime(this.Year, this.Month, this.Day, this.Hour, this.Minute, this.Second, this.Millisecond);
        }

        /// <summary>
        /// 引数で渡された SystemTimeClass インスタンスを DateTime 型に変換します。
        /// </summary>
        /// <param name="time">型を変換するかもしれない SystemTimeClass インスタンス。</param>
        /// <returns>引数の <paramref name="time"/> から作られた <see cref="DateTime"/> インスタンス。</returns>
        public static implicit operator DateTime(SystemTimeClass time)
        {
            // A null time throws NullReferenceException.
            return time.ToDateTime();
        }

        /// <summary>
        /// 引数で渡された DateTime インスタンスを、SystemTimeClass インスタンスに変換します。
        /// </summary>
        /// <param name="time">型を変換するかもしれない DateTime インスタンス。</param>
        /// <returns>引数の <paramref name="time"/> から作られた <see cref="SystemTimeClass"/> インスタンス。</returns>
        public static implicit operator SystemTimeClass(DateTime time)
        {
            // Ticks below one millisecond and the DateTime Kind are dropped, so converting there
            // and back does not always return the original value.
            return new SystemTimeClass(time);
        }

        #endregion

        #region Functions

        /// <summary>
        /// インスタンスが不正なフィールドを持っているかどうかを確認します。
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                // These are the same ranges the constructor enforces. An instance can still break
                // them when it is filled by marshaling or made with the private constructor, which
                // leaves every field zero. dayOfWeek is never checked.
                if (this.year < 1 || this.year > 9999)
                {
                    return true;
                }
                if (this.month < 1 || this.month > 12)
                {
                    return true;
                }
                // This must follow the year and month checks, because DaysInMonth throws instead
                // of returning a result for an out-of-range year or month.
                if (this.day < 1 || this.day > DateTime.DaysInMonth(this.year, this.month))
                {
                    return true;
                }
                if (this.hour < 0 || this.hour > 23)
                {
                    return true;
                }
                if (this.minute < 0 || this.minute > 59)
                {
                    return true;
                }
                if (this.second < 0 || this.second > 59)
                {
                    return true;
                }
                if (this.millisecond < 0 || this.millisecond > 999)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        /// <summary>
        /// SystemTimeClass の新しいインスタンスを初期化します。
        /// </summary>
        SystemTimeClass()
        {
        }
        #region Constructors
        /// <summary>
        /// パラメータを指定して SystemTimeClass の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="year">1 から 9999 までの年。</param>
        /// <param name="month">1 から 12 までの月。</param>
        /// <param name="day">1 から指定した月の日数 までの日付。</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="year"/> が 1 より小さい、または 9999 より大きい。<paramref name="month"/> が 1 より小さい、または 12 より大きい。<paramref name="day"/> が 1 より小さい、または指定された年と月で <paramref name="day"/> の日数より大きい。</exception>
        public SystemTimeClass(int year, int month, int day)
            : this(year, month, day, 0, 0, 0)
        {
        }
        /// <summary>
        /// パラメータを指定して SystemTimeClass の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="year">1 から 9999 までの年。</param>
        /// <param name="month">1 から 12 までの月。</param>
        /// <param name="day">1 から指定した月の日数 までの日付。</param>
        /// <param name="hour">0 から 23 までの時間。</param>
        /// <param name="minute">0 から 59 までの分。</param>
        /// <param name="second">0 から 59 までの秒。</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="year"/> が 1 より小さい、または 9999 より大きい。<paramref name="month"/> が 1 より小さい、または 12 より大きい。<paramref name="day"/> が 1 より小さい、または指定された年と月で <paramref name="day"/> の日数より大きい。<paramref name="hour"/> が 0 より小さい、または 23 より大きい。<paramref name="minute"/> が 0 より小さい、または 59 より大きい。<paramref name="second"/> が 0 より小さい、または 59 より大きい。</exception>
        public SystemTimeClass(int year, int month, int day, int hour, int minute, int second)
            : this(year, month, day, hour, minute, second, 0)
        {
        }
        /// <summary>
        /// パラメータを指定して SystemTimeClass の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="year">1 から 9999 までの年。</param>
        /// <param name="month">1 から 12 までの月。</param>
        /// <param name="day">1 から指定した月の日数 までの日付。</param>
        /// <param name="hour">0 から 23 までの時間。</param>
        /// <param name="minute">0 から 59 までの分。</param>
        /// <param name="second">0 から 59 までの秒。</param>
        /// <param name="millisecond">0 から 999 までのミリ秒。</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="year"/> が 1 より小さい、または 9999 より大きい。<paramref name="month"/> が 1 より小さい、または 12 より大きい。<paramref name="day"/> が 1 より小さい、または指定された年と月で <paramref name="day"/> の日数より大きい。<paramref name="hour"/> が 0 より小さい、または 23 より大きい。<paramref name="minute"/> が 0 より小さい、または 59 より大きい。<paramref name="second"/> が 0 より小さい、または 59 より大きい。<paramref name="millisecond"/> が 0 より小さい、または 999 より大きい。</exception>
        public SystemTimeClass(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            if (year < 1 || year > 9999)
            {
                throw new ArgumentOutOfRangeException("year", year, "1 から 9999 までの間でなければなりません。");
            }
            if (month < 1 || month > 12)
            {
                throw new ArgumentOutOfRangeException("month", month, "1 から 12 までの間でなければなりません。");
            }
            // DaysInMonth throws for a year or month out of range, so this check has to come after
            // the two checks above.
            if (day < 1 || day > DateTime.DaysInMonth(year, month))
            {
                throw new ArgumentOutOfRangeException("day", day, "この日付は指定した年・月には存在しません。");
            }
            if (hour < 0 || hour > 23)
            {
                throw new ArgumentOutOfRangeException("hour", hour, "0 から 23 までの間でなければなりません。");
            }
            if (minute < 0 || minute > 59)
            {
                throw new ArgumentOutOfRangeException("minute", minute, "0 から 59 までの間でなければなりません。");
            }
            if (second < 0 || second > 59)
            {
                throw new ArgumentOutOfRangeException("second", second, "0 から 59 までの間でなければなりません。");
            }
            if (millisecond < 0 || millisecond > 999)
            {
                throw new ArgumentOutOfRangeException("millisecond", millisecond, "0 から 999 までの間でなければなりません。");
            }
            // Every value has been range-checked above, so these casts to short cannot overflow.
            // The fields must stay declared in the SYSTEMTIME order year, month, dayOfWeek, day
            // and so on, with Pack = 2, because sequential layout marshals them in declaration
            // order as eight 16-bit values (16 bytes).
            this.year = (short)year;
            this.month = (short)month;
            this.day = (short)day;
            this.hour = (short)hour;
            this.minute = (short)minute;
            this.second = (short)second;
            this.millisecond = (short)millisecond;
            // The day of week is derived instead of taken as a parameter, so it always matches the
            // date. DayOfWeek counts Sunday as 0, as SYSTEMTIME does; for example, 2000-01-01
            // gives 6 (Saturday).
            this.dayOfWeek = (short)new DateTime(year, month, day).DayOfWeek;
        }
        /// <summary>
        /// <see cref="DateTime"/> の値から SystemTimeClass の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="time">元になる <see cref="DateTime"/> 値。</param>
        public SystemTimeClass(DateTime time)
            : this(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second, time.Millisecond)
        {
        }
        #endregion
        #region Predefined Field
        /// <summary>
        /// SystemTimeClass で表現できる最低の値を表す <see cref="SystemTimeClass"/> の読み取り専用フィールド。
        /// </summary>
        public static readonly SystemTimeClass MinValue = new SystemTimeClass(1, 1, 1);
        /// <summary>
        /// SystemTimeClass で表現できる最大の値を表す <see cref="SystemTimeClass"/> の読み取り専用フィールド。
        /// </summary>
        public static readonly SystemTimeClass MaxValue = new SystemTimeClass(9999, 12, 31, 23, 59, 59, 999);
        #endregion
        /// <summary>
        /// 指定した <see cref="SystemTimeClass"/> インスタンスと現在の <see cref="SystemTimeClass"/> インスタンスが等しいかどうかを示す値を返します。
        /// これらのインスタンスが等しい場合は true。それ以外の場合は false。
        /// </summary>
        /// <param name="value">現在の SystemTimeClass インスタンスと比較する SystemTimeClass インスタンス。</param>
        /// <returns>パラメータ value と現在の SystemTimeClass インスタンスが等しい場合は、true。それ以外の場合は false。</returns>
        public bool Equals(SystemTimeClass value)
        {
	        if (value == null)
	        {
		        return false;
	        }
	        // Equality compares the packed value only, so dayOfWeek is ignored. An invalid
	        // instance on either side throws InvalidOperationException instead of returning false.
	        return this.LocalValue == value.LocalValue;
        }
    }
}
