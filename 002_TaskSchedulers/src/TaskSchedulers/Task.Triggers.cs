using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged;
using MusicExtractor.TaskSchedulers.Interop;
using Microsoft.Win32;

namespace MusicExtractor.TaskSchedulers
{

	/// <summary>
	/// 毎日型トリガの詳細構成要素を定義します。
	/// </summary>
	public struct DailyTrigger
	{
		/// <summary>フィールド</summary>
		private short daysInterval;


		/// <summary>
		/// このフィールドで定義されるタスクの実行間隔（日単位）を取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentOutOfRangeException">value が 0 より小さい場合、または 16 ビットで表現できる範囲（0xFFFF）より大きい場合。</exception>
		/// <remarks></remarks>
		public int DaysInterval
		{
			get
			{
				// The field is a short; reading it back as ushort restores values above 32767.
				// 40000 is stored as -25536 and returned as 40000.
				return (ushort)this.daysInterval;
			}
			set
			{
				// Accepts 0 through 65535; the short cast below wraps the upper half without loss.
				if (value < 0 || value > ushort.MaxValue)
					throw new ArgumentOutOfRangeException(nameof(value), value, "1 よりも小さい値、または 65535 よりも大きい値が指定されました。");
				this.daysInterval = (short)value;
			}
		}

		/// <summary>
		/// このコンストラクタのフィールドを指定された値で初期化します。
		/// </summary>
		/// <param name="daysInterval">タスクが実行される、間隔（日単位）。有効期間内の最初の開始時刻からタスクが実行されます。</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="daysInterval">daysInterval</paramref> が 0 より小さい場合、または 16 ビットで表現できる範囲（0xFFFF）より大きい場合。</exception>
		/// <remarks></remarks>
		public DailyTrigger(int daysInterval)
		{
			if (daysInterval < 0 || daysInterval > ushort.MaxValue)
				throw new ArgumentOutOfRangeException(nameof(daysInterval), daysInterval, "1 よりも小さい値、または 65535 よりも大きい値が指定されました。");
			this.daysInterval = (short)daysInterval;
		}

	}

	/// <summary>
	/// 週毎型トリガの詳細構成要素を定義します。
	/// </summary>
	public struct WeeklyTrigger
	{
		/// <summary>フィールド</summary>
		private short weeksInterval;
		private DaysOfWeek daysOfWeek;


		/// <summary>
		/// このフィールドで定義されるタスクの実行のために週を含める間隔を取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentOutOfRangeException">value に 1 より小さい場合、または 16 ビットで表現できる範囲（0xFFFF）より大きい場合。</exception>
		/// <remarks></remarks>
		public int WeeksInterval
		{
			get
			{
				return (ushort)this.weeksInterval;
			}
			set
			{
				// Unlike DaysInterval, the lower bound here is 1.
				if (value < 1 || value > ushort.MaxValue)
					throw new ArgumentOutOfRangeException(nameof(value), value, "1 よりも小さい値、または 65535 よりも大きい値が指定されました。");
				this.weeksInterval = (short)value;
			}
		}

		/// <summary>
		/// このフィールドで有効となった値で表される、タスクが実行される曜日を取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="InvalidEnumArgumentException"><paramref name="value">value</paramref> に 定義された値（<see cref="DaysOfWeek"/> の組み合わせ）の範囲以外の値が指定された
		/// </exception>
		/// <remarks></remarks>
		public DaysOfWeek DaysOfWeek
		{
			get
			{
				return this.daysOfWeek;
			}
			set
			{
				// 127 is all seven day bits set.
				if ((short)value < 0 || (short)value > 127)
					throw new InvalidEnumArgumentException(nameof(value), (int)value, typeof(DaysOfWeek));
				this.daysOfWeek = value;
			}
		}

		/// <summary>
		/// 指定されたパラメータで、このコンストラクタのフィールドを初期化します。
		/// </summary>
		/// <param name="daysOfWeek">実行が要求される、曜日を表す値</param>
		/// <exception cref="InvalidEnumArgumentException"><paramref name="daysOfWeek">daysOfWeek</paramref> に 定義された値（<see cref="DaysOfWeek"/> の組み合わせ）の範囲以外の値が指定された
		/// </exception>
		/// <remarks></remarks>
		public WeeklyTrigger(DaysOfWeek daysOfWeek)
		{
			if ((short)daysOfWeek < 0 || (short)daysOfWeek > 127)
				throw new InvalidEnumArgumentException(nameof(daysOfWeek), (int)daysOfWeek, typeof(DaysOfWeek));
			// The one-argument form means every week.
			this.weeksInterval = 1;
			this.daysOfWeek = daysOfWeek;
		}

		/// <summary>
		/// 指定されたパラメータで、このコンストラクタのフィールドを初期化します。
		/// </summary>
		/// <param name="weeksInterval">定義されるタスクの実行のために週を含める間隔</param>
		/// <param name="daysOfWeek">実行が要求される、曜日を表す値</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="weeksInterval">weeksInterval</paramref> に 1 より小さい場合、または 16 ビットで表現できる範囲（0xFFFF）より大きい場合。</exception>
		/// <exception cref="InvalidEnumArgumentException"><paramref name="daysOfWeek">daysOfWeek</paramref> に 定義された値（<see cref="DaysOfWeek"/> の組み合わせ）の範囲以外の値が指定された
		/// </exception>
		/// <remarks></remarks>
		public WeeklyTrigger(int weeksInterval, DaysOfWeek daysOfWeek)
		{
			// The day set is checked first, so when both arguments are bad an
			// InvalidEnumArgumentException is thrown.
			if ((short)daysOfWeek < 0 || (short)daysOfWeek > 127)
				throw new InvalidEnumArgumentException(nameof(daysOfWeek), (int)daysOfWeek, typeof(DaysOfWeek));
			if (weeksInterval < 1 || weeksInterval > ushort.MaxValue)
				throw new ArgumentOutOfRangeException(nameof(weeksInterval), weeksInterval, "1 よりも小さい値、または 65535 よりも大きい値が指定されました。");
			this.weeksInterval = (short)weeksInterval;
			this.daysOfWeek = daysOfWeek;
		}

	}

	/// <summary>
	/// 月初め型トリガの詳細構成要素を定義します。
	/// </summary>
	public struct MonthlyDateTrigger
	{
		/// <summary>フィールド</summary>
		private int days;
		private Months months;


		/// <summary>
		/// このフィールドで定義される、タスクが実行される日付（その月の何日目か）を取得、または設定します。取得、設定対象は 1 ～ 31 日です（x86、signed 32bit）。
		/// 取得、設定の対象になるビット位置を調べるには、<see cref="IsDayEnabled"/> メソッドを使用してください。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value">value</paramref> に 0 未満を指定した</exception>
		/// <remarks></remarks>
		public int Days
		{
			get
			{
				return this.days;
			}
			set
			{
				// Days is a bit mask where bit n-1 stands for day n. Rejecting negatives keeps bit
				// 31 clear, which GetDaysEnabled relies on.
				if (value < 0)
					throw new ArgumentOutOfRangeException(nameof(value), value, "値を 0 未満にすることはできません。");
				this.days = value;
			}
		}

		/// <summary>
		/// このフィールドで定義される、タスクが実行される月を取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="InvalidEnumArgumentException"><paramref name="value">value</paramref> に 定義された値（<see cref="Months"/> の組み合わせ）の範囲以外の値が指定された
		/// </exception>
		/// <remarks></remarks>
		public Months Months
		{
			get
			{
				return this.months;
			}
			set
			{
				// 4095 is all twelve month bits set.
				if ((short)value < 0 || (short)value > 4095)
					throw new InvalidEnumArgumentException(nameof(value), (int)value, typeof(Months));
				this.months = value;
			}
		}

		/// <summary>
		/// <see cref="Days"/> はフラグ列挙なので、その桁位置が有効かを知るために、このメソッドを使用してください。
		/// </summary>
		/// <param name="day">1-31日の範囲のタスクが実行される日付</param>
		/// <returns>指定した日付は有効な場合 true、を無効な場合は false を返す</returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="day">day</paramref> に 1 ～ 31 以外の値が指定された</exception>
		/// <remarks></remarks>
		public bool IsDayEnabled(int day)
		{
			if (day < 1 || day > 31)
				throw new ArgumentOutOfRangeException(nameof(day), day, "1 から 31 までの値でなければなりません。");
			// Day 5 tests mask 0x10.
			return ((this.days & (0x00000001 << (day - 1))) != 0);
		}

		/// <summary>
		/// <see cref="Days"/> のビットフラグの桁位置を立てます。
		/// </summary>
		/// <param name="day">1-31日の範囲のタスクが実行される日付</param>
		/// <param name="enabled">指定した日付は有効な場合 true、を無効な場合は false</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="day">day</paramref> に 1 ～ 31 以外の値が指定された</exception>
		/// <remarks></remarks>
		public void SetDayEnabled(int day, bool enabled)
		{
			if (day < 1 || day > 31)
				throw new ArgumentOutOfRangeException(nameof(day), day, "1 から 31 までの値でなければなりません。");
			this.days = enabled ? this.days | (0x00000001 << (day - 1)) : this.days & ~(0x00000001 << (day - 1));
		}

		/// <summary>
		/// <paramref name="enabledDays">enabledDays</paramref> 引数に渡された配列の数だけ、<see cref="Days"/> のビットフラグの桁位置を、有効化位置として立てます。
		/// また <paramref name="setDisabledOtherDays">setDisabledOtherDays</paramref> が true のときは、
		/// <paramref name="enabledDays">enabledDays</paramref> 引数の配列に含まれなかった <see cref="Days"/> のビットフラグの桁位置を、無効化位置として立てます。
		/// </summary>
		/// <param name="enabledDays">有効化位置とする桁位置の整数値</param>
		/// <param name="setDisabledOtherDays">有効化位置以外にあるビットフラグ位置をすべてマスクにして初期化するかどうか。true の場合それを行い、false の場合行わない。</param>
		/// <remarks></remarks>
		public void SetDaysEnabled(int[] enabledDays, bool setDisabledOtherDays)
		{
			if (enabledDays == null)
				throw new ArgumentNullException(nameof(enabledDays), "null にすることはできません．");
			// With setDisabledOtherDays false, the listed days are ORed into the current mask and
			// no day is cleared. Duplicates are harmless.
			int setValue = setDisabledOtherDays ? 0 : this.days;
			foreach (int index in enabledDays)
			{
				if (index < 1 || index > 31)
					throw new ArgumentOutOfRangeException("day", index, "1 から 31 までの値でなければなりません。");
				setValue |= (0x00000001 << (index - 1));
			}
			this.days = setValue;
		}

		/// <summary>
		/// 現在設定されている、<see cref="Days"/> のビットフラグを取得します。戻り値の配列数に含まれるビットフラグの桁位置は有効、
		/// 含まれないビットフラグの桁位置は無効であることを示しています。
		/// 取得される数は、有効にされている桁位置の数です。
		/// 配列の内容は昇順になる整数値は、ビット位置を表します。</summary>
		/// <returns>有効化された <see cref="Days"/> フィールドのビット位置（桁）を表す整数値の配列</returns>
		/// <remarks></remarks>
		public int[] GetDaysEnabled()
		{
			uint daysUint = (uint)this.days;
			// Parallel bit count: each step adds neighbouring groups of 1, 2, 4, 8 and 16 bits.
			// Days 0b1011 ends as 3, the length of the result array.
			daysUint = ((daysUint & 0xAAAAAAAA) >> 1) + (daysUint & 0x55555555);
			daysUint = ((daysUint & 0xCCCCCCCC) >> 2) + (daysUint & 0x33333333);
			daysUint = ((daysUint & 0xF0F0F0F0) >> 4) + (daysUint & 0x0F0F0F0F);
			daysUint = ((daysUint & 0xFF00FF00) >> 8) + (daysUint & 0x00FF00FF);
			daysUint = ((daysUint & 0xFFFF0000) >> 16) + (daysUint & 0x0000FFFF);
			int[] results = new int[daysUint];
			int insertIndex = 0;
			// Only bits 0 to 30 are scanned. This matches the count above because the Days setter
			// keeps bit 31 clear, and results come out in ascending day order.
			for (int i = 0;  i < 31;  i++)
			{
				if ((this.days >> i & 1) == 1)
				{
					results[insertIndex++] = i + 1;
				}
			}
			return results;
		}

	}

	partial class Task
	{
		/// <summary>
		/// このタスクを実行するための「契機」を作成します。
		/// </summary>
		/// <param name="trigger">実行の契機を表す TaskTrigger クラス</param>
		/// <returns>作成されたトリガのインデックス番号</returns>
		/// <exception cref="COMException">指定された時刻が不正な場合</exception>
		/// <exception cref="ArgumentNullException"><paramref name="trigger">trigger</paramref> に null が指定された</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の CreateTrigger メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public int CreateTrigger(TaskTrigger trigger)
		{
			if (trigger == null)
				throw new ArgumentNullException(nameof(trigger), "trigger を null にすることはできません。");
			short idxNumber;
			ITaskTrigger createdTrigger;
			// The task returns both the new trigger's index and an interface to it. The interface
			// is filled with the supplied values next.
			CheckHR(this.ITask.CreateTrigger(out idxNumber, out createdTrigger));
			try
			{
				CheckHR(createdTrigger.SetTrigger(trigger));
			}
			finally
			{
				// The interface is released even when SetTrigger fails.
				if (createdTrigger != null)
					ReleaseComObject(createdTrigger);
			}
			return idxNumber;
		}

		/// <summary>
		/// 指定した索引のトリガを、このタスクが保有するトリガの一覧から削除します。
		/// </summary>
		/// <param name="index">削除するトリガの索引</param>
		/// <exception cref="COMException">指定された索引が不正な場合</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index">index</paramref> に 0 未満、または <see cref="TriggerCount"/> 以上が指定された</exception>
		public void DeleteTrigger(int index)
		{
			// The index is narrowed to short for the COM call, so it must stay below TriggerCount.
			if (index < 0 || index >= this.TriggerCount)
				throw new ArgumentOutOfRangeException(nameof(index), index, $"0 以下、または現在のタスクアイテムが持つトリガ数 ( {this.TriggerCount} ) 以上は指定できません。");
			CheckHR(this.ITask.DeleteTrigger((short)index));
		}

		/// <summary>
		/// このタスクが所有している、指定された索引のトリガを返します。
		/// </summary>
		/// <param name="index">取得するトリガの索引番号（インターフェース ITask のメソッドで、引数には取得するトリガのインデックス）。</param>
		/// <exception cref="COMException">指定された索引が不正な場合</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index">index</paramref> に 0 未満、または <see cref="TriggerCount"/> 以上が指定された</exception>
		/// <returns>タスクトリガ情報を表す TaskTrigger クラス</returns>
		public TaskTrigger GetTrigger(int index)
		{
			if (index < 0 || index >= this.TriggerCount)
				throw new ArgumentOutOfRangeException(nameof(index), index, $"0 以下、または現在のタスクアイテムが持つトリガ数 ( {this.TriggerCount} ) 以上は指定できません。");
			ITaskTrigger iTrigger;
			CheckHR(this.ITask.GetTrigger((short)index, out iTrigger));


			try
			{
				var requestedTrigger = new TaskTrigger();
				// The trigger data is copied into a new managed object before the interface is
				// released in finally.
				iTrigger.GetTrigger(requestedTrigger);
				return requestedTrigger;
			}
			finally
			{
				if (iTrigger != null)
					ReleaseComObject(iTrigger);
			}
		}

		/// <summary>
		/// このタスクが所有している、指定された索引のトリガを指定したトリガに置き換えます。
		/// </summary>
		/// <param name="index">置き換えるトリガの索引番号。</param>
		/// <param name="trigger">指定された索引にセットする TaskTrigger クラスのインスタンス</param>
		/// <exception cref="COMException">指定された索引が不正な場合</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index">index</paramref> に 0 未満、または <see cref="TriggerCount"/> 以上が指定された</exception>
		/// <exception cref="ArgumentNullException"><paramref name="trigger">trigger</paramref> に null が指定された</exception>
		/// <returns>置き換える前のトリガ情報を表す TaskTrigger クラス</returns>
		public TaskTrigger ReplaceTrigger(int index, TaskTrigger trigger)
		{
			if (trigger == null)
				throw new ArgumentNullException(nameof(trigger), "trigger を null にすることはできません。");
			if (index < 0 || index >= this.TriggerCount)
				throw new ArgumentOutOfRangeException(nameof(index), index, $"0 以下、または現在のタスクアイテムが持つトリガ数 ( {this.TriggerCount} ) 以上は指定できません。");
			ITaskTrigger iTrigger;
			CheckHR(this.ITask.GetTrigger((short)index, out iTrigger));
			try
			{
				var previousTrigger = new TaskTrigger();
				// The old values are read before SetTrigger, so the return value holds the trigger
				// as it was.
				iTrigger.GetTrigger(previousTrigger);
				CheckHR(iTrigger.SetTrigger(trigger));
				return previousTrigger;
			}
			finally
			{
				if (iTrigger != null)
					ReleaseComObject(iTrigger);
			}
		}

		/// <summary>
		/// このタスクが所有している、指定された索引のトリガのプロパティを、読みやすい文字列として返します。
		/// </summary>
		/// <param name="index">取得するトリガの索引</param>
		/// <exception cref="COMException">指定された索引が不正な場合</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index">index</paramref> に 0 未満、または <see cref="TriggerCount"/> 以上が指定された</exception>
		/// <returns>判読可能な文字列</returns>
		public string GetTriggerDescription(int index)
		{
			if (index < 0 || index >= this.TriggerCount)
				throw new ArgumentOutOfRangeException(nameof(index), index, $"0 以下、または現在のタスクアイテムが持つトリガ数 ( {this.TriggerCount} ) 以上は指定できません。");
			IntPtr theString;
			CheckHR(this.ITask.GetTriggerString((short)index, out theString));
			// The string is allocated by the callee and the caller must free it with
			// CoTaskMemFree. The using scope disposes the wrapper as soon as the text is read.
			using (CoTaskMem memory = theString)
			{
				return memory.ReadString(CharSet.Unicode);
			}
		}

		/// <summary>
		/// このタスクに保有されているトリガを、初期値 0 から走査して、配列にして返します。
		/// 配列の要素数は、<see cref="TriggerCount"/> プロパティの戻り値と一致します。
		/// </summary>
		/// <returns>TaskTrigger クラスのインスタンスの配列。非保有の場合空の配列。</returns>
		/// <exception cref="COMException">認知されていない異常な事態の場合。</exception>
		public TaskTrigger[] GetTriggers()
		{
			// The count is read once for sizing. Each GetTrigger call checks the index against
			// TriggerCount again.
			var triggerCount = (ushort)this.TriggerCount;
			var triggerArray = new TaskTrigger[triggerCount];
			for (short i = 0;  i < triggerCount;  i++)
			{
				triggerArray[i] = this.GetTrigger(i);
			}
			return triggerArray;
		}
	}

}
