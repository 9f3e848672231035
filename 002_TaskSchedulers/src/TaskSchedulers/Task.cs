using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using MusicExtractor.Unmanaged;
using MusicExtractor.TaskSchedulers.Interop;
using IO = System.IO;
using Microsoft.Win32;
using MusicExtractor.Unmanaged.ComHelpers;

namespace MusicExtractor.TaskSchedulers
{

	/// <summary>
	/// アイドル状態を検出するためにタスク スケジューラが使うパラメータを定義します。
	/// </summary>
	public struct IdleWait
	{
		// フィールド
		private int idleMinutes;
		/// <summary>
		/// Both fields stay within 0 to 65535, because every setter and both constructors check
		/// that range. This matches the 16-bit values that the Task.IdleWait property exchanges
		/// with ITask.
		/// </summary>
		private int deadlineMinutes;


		// プロパティ


		/// <summary>
		/// システムがアイドル状態であると判断するために必要な、マウスとキーボードが非アクティブでなければならない経過時間（分単位）。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value">value</paramref> に 0 よりも小さい値、または 65535 よりも大きい値が代入された</exception>
		/// <remarks></remarks>
		public int IdleMinutes
		{
			get
			{
				return this.idleMinutes;
			}
			set
			{
				if (value < 0 || value > ushort.MaxValue)
					throw new ArgumentOutOfRangeException(nameof(value), value, "0 よりも小さい値、または 65535 よりも大きい値にすることはできません。");
				this.idleMinutes = value;
			}
		}

		/// <summary>
		/// <see cref="IdleMinutes"/> プロパティを TimeSpan 構造体で取得、または代入します。
		/// </summary>
		/// <returns></returns>
		/// <value></value>
		/// <remarks></remarks>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value">value</paramref> にマイナスの値、または 65535 分間を表す値よりも大きい値が代入された</exception>
		public TimeSpan IdleTime
		{
			get
			{
				return TimeSpan.FromMinutes(this.idleMinutes);
			}
			set
			{
				// TotalMinutes is truncated toward zero, so only whole minutes survive. 90 seconds
				// stores 1, and -30 seconds becomes 0 and passes the check. Converting to long
				// first keeps very large spans from wrapping before the range test.
				long longValue = (long)value.TotalMinutes;
				if (longValue < 0 || longValue > ushort.MaxValue)
					throw new ArgumentOutOfRangeException(nameof(value), value, "マイナスの値、または 65535 分間を表す値よりも大きい値にすることはできません。");
				this.idleMinutes = (int)longValue;
			}
		}

		/// <summary>
		/// タスク スケジューラがアイドル状態を待機する時間（分単位）。タスク スケジューラがアイドル状態を検出しない場合、この時間が経過するとタスクは実行されません。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value">value</paramref> に 0 よりも小さい値、または 65535 よりも大きい値が代入された</exception>
		/// <remarks></remarks>
		public int DeadlineMinutes
		{
			get
			{
				return this.deadlineMinutes;
			}
			set
			{
				if (value < 0 || value > ushort.MaxValue)
					throw new ArgumentOutOfRangeException(nameof(value), value, "0 よりも小さい値、または 65535 よりも大きい値にすることはできません。");
				this.deadlineMinutes = value;
			}
		}

		/// <summary>
		/// <see cref="DeadlineMinutes"/> プロパティを TimeSpan 構造体で取得、または代入します。
		/// </summary>
		/// <returns></returns>
		/// <value></value>
		/// <remarks></remarks>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value">value</paramref> にマイナスの値、または 65535 分間を表す値よりも大きい値が代入された</exception>
		public TimeSpan DeadlineTime
		{
			get
			{
				return TimeSpan.FromMinutes(this.deadlineMinutes);
			}
			set
			{
				// Same truncation as IdleTime: 90 seconds stores 1 minute, and spans just under
				// zero become 0.
				long longValue = (long)value.TotalMinutes;
				if (longValue < 0 || longValue > ushort.MaxValue)
					throw new ArgumentOutOfRangeException(nameof(value), value, "マイナスの値、または 65535 分間を表す値よりも大きい値にすることはできません。");
				this.deadlineMinutes = (int)longValue;
			}
		}

		/// <summary>
		/// このコンストラクタのフィールドを指定された値で初期化します。
		/// </summary>
		/// <param name="idleMinutes">アイドル状態と資すのに必要な待ち時間。</param>
		/// <param name="deadlineMinutes">タスクが開始されるまでアイドル状態を待機する時間。</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="idleMinutes">idleMinutes</paramref> または
		/// <paramref name="deadlineMinutes">deadlineMinutes</paramref>に、0 よりも小さい値、または 65535 よりも大きい値が指定された
		/// </exception>
		/// <remarks></remarks>
		public IdleWait(int idleMinutes, int deadlineMinutes)
		{
			if (idleMinutes < 0 || idleMinutes > ushort.MaxValue)
				throw new ArgumentOutOfRangeException(nameof(idleMinutes), idleMinutes, "idleMinutes を 0 よりも小さい値、または 65535 よりも大きい値にすることはできません。");
			if (deadlineMinutes < 0 || deadlineMinutes > ushort.MaxValue)
				throw new ArgumentOutOfRangeException(nameof(deadlineMinutes), deadlineMinutes, "deadlineMinutes を 0 よりも小さい値、または 65535 よりも大きい値にすることはできません。");
			this.idleMinutes = idleMinutes;
			this.deadlineMinutes = deadlineMinutes;
		}

		/// <summary>
		/// このコンストラクタのフィールドを指定された値で初期化します。
		/// </summary>
		/// <param name="idleTime">アイドル状態と資すのに必要な待ち時間。</param>
		/// <param name="deadlineTime">タスクが開始されるまでアイドル状態を待機する時間。</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="idleTime">idleTime</paramref> または
		/// <paramref name="deadlineTime">deadlineTime</paramref>に、
		/// マイナスの値、または 65535 分間を表す値よりも大きい値が指定された
		/// </exception>
		/// <remarks></remarks>
		public IdleWait(TimeSpan idleTime, TimeSpan deadlineTime)
		{
			// Both spans are truncated to whole minutes before the range check, as in the TimeSpan
			// property setters.
			long idleMinutes = (long)idleTime.TotalMinutes;
			if (idleMinutes < 0 || idleMinutes > ushort.MaxValue)
				throw new ArgumentOutOfRangeException(nameof(idleTime), idleTime, "マイナスの値、または 65535 分間を表す値よりも大きい値にすることはできません。");
			long deadlineMinutes = (long)deadlineTime.TotalMinutes;
			if (deadlineMinutes < 0 || deadlineMinutes > ushort.MaxValue)
				throw new ArgumentOutOfRangeException(nameof(deadlineTime), deadlineTime, "deadlineMinutes を 0 よりも小さい値、または 65535 よりも大きい値にすることはできません。");
			this.idleMinutes = (int)idleMinutes;
			this.deadlineMinutes = (int)deadlineMinutes;
		}
	}

	/// <summary>
	/// このソースコードのタスクスケジューラのラッパに関連するメソッドを定義します。
	/// </summary>
	public sealed partial class Task : ComInterfaceWrapper
	{

		// フィールド
		
		/// <summary>
		/// <see cref="GetRunTimes(DateTime)"/>、<see cref="GetRunTimes(DateTime,DateTime)"/>、
		/// <see cref="GetRunTimes(DateTime,DateTime,int)"/>に渡す、
		/// 要求できる結果の最大数。
		/// </summary>
		public static readonly int RunTimesMax = 1440;

		/// <summary>
		/// Cast on each access; Instance holds the ITask passed to the constructor.
		/// </summary>
		private ITask ITask
		{
			get
			{
				return (ITask)this.Instance;
			}
		}

		/// <summary>
		/// Created by TaskScheduler from an ITask it has just activated or created.
		/// </summary>
		internal Task(ITask iTask)
			: base(iTask)
		{
		}

		// プロパティ


		/// <summary>
		/// このタスクを実行するプログラムのフルパスを取得、または設定します。
		/// このプロパティを定型的な問い合わせに利用した場合、このタスクアイテムを実行するアプリケーションの
		/// フルパスが返されます。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"><paramref name="value">value</paramref> に null を指定した</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の ApplicationName プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public string ApplicationPath
		{
			get
			{
				IntPtr theString;
				// The COM call allocates the string buffer. ReadString copies the text into a
				// managed string before the using block releases the buffer, so the returned
				// string outlives it.
				CheckHR(this.ITask.GetApplicationName(out theString));
				using (CoTaskMem memory = theString)
				{
					return memory.ReadString(CharSet.Unicode);
				}
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException(nameof(value));
				CheckHR(this.ITask.SetApplicationName(value));
			}
		}

		/// <summary>
		/// このタスクを実行するプログラムに渡すパラメータを取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"><paramref name="value">value</paramref> に null を指定した</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の Parameters プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public string Parameters
		{
			get
			{
				IntPtr theString;
				// Same buffer ownership as ApplicationPath: the buffer is released once the text
				// has been read.
				CheckHR(this.ITask.GetParameters(out theString));
				using (CoTaskMem memory = theString)
				{
					return memory.ReadString(CharSet.Unicode);
				}
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException(nameof(value));
				CheckHR(this.ITask.SetParameters(value));
			}
		}

		/// <summary>
		/// このタスクを実行するプログラムのワーキング ディレクトリのパスを取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"><paramref name="value">value</paramref> に null を指定した</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の WorkingDirectory プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public string WorkingDirectory
		{
			get
			{
				IntPtr directoryPointer;
				CheckHR(this.ITask.GetWorkingDirectory(out directoryPointer));
				using (CoTaskMem directoryMem = directoryPointer)
				{
					return directoryMem.ReadString(CharSet.Unicode);
				}
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException(nameof(value));
				CheckHR(this.ITask.SetWorkingDirectory(value));
			}
		}

		/// <summary>
		/// このタスクを実行するプロセスのプロセス優先度クラスを取得、または設定します。
		/// <see cref="ProcessPriorityClass.AboveNormal"/> 値または
		/// <see cref="ProcessPriorityClass.BelowNormal"/> 値を設定することはできません。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="InvalidEnumArgumentException"><paramref name="value">value</paramref>に 実行できるプロセス優先度クラスでない値を指定した</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value">value</paramref> に <see cref="ProcessPriorityClass.AboveNormal"/> または <see cref="ProcessPriorityClass.BelowNormal"/> を指定した</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の Priority プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public ProcessPriorityClass Priority
		{
			get
			{
				ProcessPriorityClass theClass;
				CheckHR(this.ITask.GetPriority(out theClass));
				return theClass;
			}
			set
			{
				// Undefined values are refused first. AboveNormal and BelowNormal are defined
				// members, so they need the separate check below.
				if (!Enum.IsDefined(typeof(ProcessPriorityClass), value))
					throw new InvalidEnumArgumentException(nameof(value), (int)value, typeof(ProcessPriorityClass));
				if (value == ProcessPriorityClass.AboveNormal || value == ProcessPriorityClass.BelowNormal)
					throw new ArgumentOutOfRangeException(nameof(value), value, "値を AboveNormal または BelowNormal に設定することはできません。");
				CheckHR(this.ITask.SetPriority(value));
			}
		}

		/// <summary>
		/// タスクの実行を強制終了させるためのタイムアウトを取得、または設定します。
		/// この値がプロパティに代入されたタイムアウトを超えても実行され続けているタスクは、強制終了されます。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value">value</paramref> に <see cref="uint.MaxValue"/> ミリ秒以上を指定した</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の MaxRunTime プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public TimeSpan MaxRunTime
		{
			get
			{
				int intTime;
				CheckHR(this.ITask.GetMaxRunTime(out intTime));
				// -1 is the sentinel. It reads back as a TimeSpan of -1 tick, which is also what
				// any negative value set through this property produces.
				if (intTime == -1)
					return new TimeSpan(-1L);
				// Other values are reinterpreted as unsigned, so a stored int of -1294967296 reads
				// back as 3000000000 ms.
				uint time = (uint)intTime;
				return TimeSpan.FromMilliseconds(time);
			}
			set
			{
				// マイナスの値は -1 として代入する
				if (value < TimeSpan.Zero)
				{
					// Every negative span is collapsed to the single sentinel -1, whatever its
					// size.
					CheckHR(this.ITask.SetMaxRunTime(-1));
					return;
				}
				// The cast drops fractional milliseconds.
				long longTime = (long)value.TotalMilliseconds;
				// uint.MaxValue itself is excluded because its bit pattern as int is -1, the
				// sentinel. Values up to 4294967294 wrap to negative ints in the cast below, e.g.
				// 3000000000 ms is passed as -1294967296, and the getter restores it.
				if (longTime >= uint.MaxValue)
					throw new ArgumentOutOfRangeException(nameof(value), value, "4294967295 ミリ秒（およそ 49 日 17 時間 2 分 47 秒) 以上に設定することはできません。");
				CheckHR(this.ITask.SetMaxRunTime((int)longTime));
			}
		}

		/// <summary>
		/// このタスクが保有するトリガの数を取得します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の GetTriggerCount メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public int TriggerCount
		{
			get
			{
				short count;
				CheckHR(this.ITask.GetTriggerCount(out count));
				return count;
			}
		}

		/// <summary>
		/// 現在を起点にした後ろ向きのタイムスパンと、指定された要求結果最大数に基づいて、タスクの実行が予定される時刻を配列にして返します。
		/// </summary>
		/// <param name="maxCount">要求結果の最大数（インターフェース ITask では、呼出し元が必要とする結果の最大数）。<see cref="RunTimesMax"/> を越える値は指定できません。</param>
		/// <returns>時刻の配列。期間中にタスクの実行が予定されていない場合、空の配列を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティング システムの場合</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="maxCount">maxCount</paramref> に 0 以下、または <see cref="RunTimesMax"/> を越えた値を指定した場合</exception>
		/// <remarks>詳細は、<see cref="GetRunTimes(DateTime,DateTime,int)"/>(Windows 2000 以前) メソッドを参照してください。</remarks>
		public DateTime[] GetRunTimes(int maxCount)
		{
			// Ends at DateTime.MaxValue, so the range is open-ended and only maxCount limits the
			// result.
			return GetRunTimes(DateTime.Now, DateTime.MaxValue, maxCount);
		}

		/// <summary>
		/// 現在を起点にした後ろ向きのタイムスパンと、指定された終点に基づいて、タスクの実行が予定される時刻を配列にして返します。
		/// 結果の最大数には、<see cref="RunTimesMax"/> が適用します。
		/// </summary>
		/// <param name="endTime">期間の終了時刻（インターフェース ITask では、開始時刻から終了時刻までの期間）。</param>
		/// <returns>予定時刻の配列。期間中にタスクの実行が予定されていない場合、空の配列を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティング システムの場合</exception>
		/// <remarks>詳細は、<see cref="GetRunTimes(DateTime,DateTime,int)"/>(Windows 2000 以前) メソッドを参照してください。</remarks>
		public DateTime[] GetRunTimes(DateTime endTime)
		{
			return GetRunTimes(DateTime.Now, endTime);
		}

		/// <summary>
		/// 指定された始点と終点に基づいて、予定時刻の配列を返し、限界値を越える結果は捨てられます。
		/// </summary>
		/// <param name="beginTime">期間の開始時刻（インターフェース ITask では、開始時刻から終了時刻までの期間）。</param>
		/// <param name="endTime">期間の終了時刻（インターフェース ITask では、開始時刻から終了時刻までの期間）。</param>
		/// <returns>予定時刻の配列。期間中にタスクの実行が予定されていない場合、空の配列を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティング システムの場合</exception>
		/// <remarks>詳細は、<see cref="GetRunTimes(DateTime,DateTime,int)"/>(Windows 2000 以前) メソッドを参照してください。</remarks>
		public DateTime[] GetRunTimes(DateTime beginTime, DateTime endTime)
		{
			return GetRunTimes(beginTime, endTime, RunTimesMax);
		}


		/// <summary>
		/// 指定された期間と要求結果最大数に基づいて、タスクの実行が予定される時刻を配列にして返します。
		/// </summary>
		/// <param name="beginTime">期間の開始時刻（インターフェース ITask では、開始時刻から終了時刻までの期間）。</param>
		/// <param name="endTime">期間の終了時刻（インターフェース ITask では、開始時刻から終了時刻までの期間）。</param>
		/// <param name="maxCount">要求結果の最大数（インターフェース ITask では、呼出し元が必要とする結果の最大数）。<see cref="RunTimesMax"/> を越える値は指定できません。</param>
		/// <returns>範囲の <paramref name="beginTime">開始時刻</paramref> 後、もっとも近い将来から始まる予定時刻の配列。期間中にタスクの実行が予定されていない場合、空の配列を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティング システムの場合</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="maxCount">maxCount</paramref> に 0 以下、または <see cref="RunTimesMax"/> を越えた値を指定した場合</exception>
		/// <remarks>
		/// 多数の予定が決められていても、<paramref name="maxCount">maxCount</paramref> 引数を適切な値にすることで、戻り値のサイズを小さくすることができます。
		/// 詳細は、インターフェイス ITask の GetRunTimes メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public DateTime[] GetRunTimes(DateTime beginTime, DateTime endTime, int maxCount)
		{
			// The upper bound also keeps the cast to short below from wrapping; 1440 fits
			// comfortably in a short.
			if (maxCount < 1 || maxCount > RunTimesMax)
				throw new ArgumentOutOfRangeException(nameof(maxCount), maxCount, "0 以下、または Task.RunTimesMax より大きい値を指定することはできません。");
			var beginTimeClass = new SystemTimeClass(beginTime);
			var endTimeClass = new SystemTimeClass(endTime);
			// In: the maximum number wanted. Out: the number of entries the call actually wrote,
			// which bounds the loop below.
			short intResult = (short)maxCount;
			IntPtr ptrResult;
			HResult hr = this.ITask.GetRunTimes(beginTimeClass, endTimeClass, ref intResult, out ptrResult);
			// S_FALSE is accepted alongside S_OK; in both cases the count written back decides how
			// many entries are read. For any other code, an empty array is returned only if
			// CheckHR does not throw.
			if (hr != HResult.OK && hr != HResult.False)
			{
				CheckHR(hr);
				return new DateTime[] {};
			}
			// The buffer is a contiguous array of SystemTimeClass structures allocated by the
			// call. The using block releases it after every entry has been converted.
			using (CoTaskMem memory = ptrResult)
			{
				var orderedDates = new List<DateTime>();
				int structSize = Marshal.SizeOf(typeof(SystemTimeClass));
				for (int i = 0;  i < intResult;  i++)
				{
					SystemTimeClass riseTime = memory.ReadStructure<SystemTimeClass>(structSize * i); // 1st time: offset 0bytes, 2nd time: offset structSize bytes...
					// Entries reporting IsInvalid are skipped, so the result can be shorter than
					// the count the call returned.
					if (!riseTime.IsInvalid)
					{
						orderedDates.Add(riseTime.ToDateTime());
					}
				}
				return orderedDates.ToArray();
			}
		}

		/// <summary>
		/// 次にタスクが実行される時刻を返します。
		/// </summary>
		/// <returns>次にタスクが実行される時刻。タスクの実行が予定されていない場合、<see cref="DateTime.MinValue"/> を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティングシステムの場合。</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の GetNextRunTime メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public DateTime GetNextRunTime()
		{
			DateTime riseTime;
			// DateTime.MinValue doubles as "no scheduled run"; TryGetNextRunTime keeps the two
			// cases apart.
			if (!TryGetNextRunTime(out riseTime))
				return DateTime.MinValue;
			return riseTime;
		}

		/// <summary>
		/// 次にタスクが実行される時刻を返します。
		/// </summary>
		/// <param name="result">次にタスクが実行される時刻。タスクの実行が予定されていない場合、<see cref="DateTime.MinValue"/> を返します。</param>
		/// <returns>次にタスクが実行される時刻を返した場合 true。返さなかった場合 false。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティングシステムの場合。</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の GetNextRunTime メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public bool TryGetNextRunTime(out DateTime result)
		{
			// Initialised to MinValue and filled in place by the call. An IsInvalid value
			// afterwards is reported as no next run.
			SystemTimeClass classResult = new SystemTimeClass(DateTime.MinValue);
			CheckHR(this.ITask.GetNextRunTime(classResult));
			if (classResult.IsInvalid)
			{
				result = DateTime.MinValue;
				return false;
			}
			result = classResult.ToDateTime();
			return true;
		}

		/// <summary>
		/// このタスクを実行するために、システムが必要とするアイドル状態時間と、システムがアイドル状態を待機する期間
		/// （タスクが始まるまでの待機期間）を取得するか、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の IdleWait プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public IdleWait IdleWait
		{
			get
			{
				// The interface returns signed 16-bit values. Casting through ushort restores the
				// 0 to 65535 range, e.g. a short of -25536 becomes 40000, which the IdleWait
				// constructor accepts.
				short idleMinutes;
				short deadlineMinutes;
				CheckHR(this.ITask.GetIdleWait(out idleMinutes, out deadlineMinutes));
				return new IdleWait((ushort)idleMinutes, (ushort)deadlineMinutes);
			}
			set
			{
				// IdleWait keeps both values in 0 to 65535, so this cast only flips the sign for
				// values above 32767, e.g. 40000 becomes -25536. The getter reverses this through
				// ushort.
				short shortIdle = (short)value.IdleMinutes;
				short shortDeadline = (short)value.DeadlineMinutes;
				CheckHR(this.ITask.SetIdleWait(shortIdle, shortDeadline));
			}
		}

		/// <summary>
		/// このタスクを、すぐ実行させます。実行中ならば、何の効力もありません。
		/// </summary>
		/// <exception cref="COMException">このタスクのアプリケーションの実行に失敗した場合。</exception>
		/// <remarks>
		/// <see cref="ApplicationPath"/> プロパティに不正な値を代入していた場合や、
		/// <see cref="WorkingDirectory"/> プロパティが有効な値ではなかった場合に例外が発生することがあります。
		/// 詳細は、インターフェイス ITask の Run メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public void Run()
		{
			CheckHR(this.ITask.Run());
		}

		/// <summary>
		/// このタスクを強制終了します。
		/// </summary>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の Terminate メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public void Terminate()
		{
			CheckHR(this.ITask.Terminate());
		}

		/// <summary>
		/// タスクのプロパティ ページを表示します。
		/// </summary>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の EditWorkItem メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public void ShowPropertyPage(System.Windows.Forms.Form owner)
		{
			// A null owner passes a zero window handle, so the property page opens without an
			// owner window.
			var hWnd = owner == null ? IntPtr.Zero : owner.Handle;
			// The second argument is reserved and passed as 0.
			CheckHR(this.ITask.EditWorkItem(hWnd, 0));
		}

		/// <summary>
		/// このタスクが最後に実行された時刻を返します。
		/// </summary>
		/// <returns>この時刻。このタスクが一回も実行されていない場合は <see cref="DateTime.MinValue"/> を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティングシステムの場合。</exception>
		public DateTime GetMostRecentRunTime()
		{
			DateTime riseTime;
			// DateTime.MinValue doubles as "never run"; TryGetMostRecentRunTime keeps the two
			// cases apart.
			if (!TryGetMostRecentRunTime(out riseTime))
				return DateTime.MinValue;
			return riseTime;
		}

		/// <summary>
		/// このタスクが最後に実行された時刻を
		/// <paramref name="result">result</paramref> に返し、時刻を返したかどうかを返します。
		/// </summary>
		/// <param name="result">時刻。このタスクが一回も実行されていない場合は <see cref="DateTime.MinValue"/> を返します。</param>
		/// <returns>このタスクが最後に実行された時刻を返した場合は true を、そうでない場合は false を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティングシステムの場合。</exception>
		public bool TryGetMostRecentRunTime(out DateTime result)
		{
			// Filled in place by the call; an IsInvalid value afterwards is treated as "the task
			// has never run".
			SystemTimeClass classResult = new SystemTimeClass(DateTime.MinValue);
			CheckHR(this.ITask.GetMostRecentRunTime(classResult));
			if (classResult.IsInvalid)
			{
				result = DateTime.MinValue;
				return false;
			}
			result = classResult.ToDateTime();
			return true;
		}

		/// <summary>
		/// このタスクが一度実行されたかどうかを返します。
		/// </summary>
		/// <returns>タスクが一回も実行されていない場合は false を、そうでない場合は true を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティングシステムの場合。</exception>
		public bool HadRun()
		{
			// Same query as TryGetMostRecentRunTime, but only the validity of the result is used.
			SystemTimeClass classResult = new SystemTimeClass(DateTime.MinValue);
			CheckHR(this.ITask.GetMostRecentRunTime(classResult));
			return !classResult.IsInvalid;
		}

		/// <summary>
		/// このタスクの現在の状態を取得します。
		/// </summary>
		/// <returns>このタスクの現在の状態を表す TaskStatus 値</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティングシステムの場合</exception>
		public TaskStatus Status
		{
			get
			{
				TaskStatus status;
				CheckHR(this.ITask.GetStatus(out status));
				return status;
			}
		}

		/// <summary>
		/// 保存されている最後の実行時に、このタスクにより開始されたアプリケーションが返した終了コードを返します。
		/// 終了コードはアプリケーションに対し意味を持ち、スケジューラからは解釈されません。
		/// </summary>
		/// <returns>最後の実行の終了コード。このタスクが一回も実行されていない場合、0x0 を返します。</returns>
		/// <exception cref="COMException">このメソッドが利用できないオペレーティングシステムの場合</exception>
		public int GetExitCode()
		{
			// A task that never ran reports 0 without asking ITask for an exit code. This costs
			// one extra COM call for tasks that have run.
			if (!HadRun())
				return 0x00000000;
			int returnCode;
			CheckHR(this.ITask.GetExitCode(out returnCode));
			return returnCode;
		}



		/// <summary>
		/// このタスクにアソシエイトしているコメントを取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"><paramref name="value">value</paramref> に null を指定した場合</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の GetComment メソッド、および
		/// SetComment メソッド（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public string Comment
		{
			get
			{
				IntPtr theString;
				CheckHR(this.ITask.GetComment(out theString));
				using (CoTaskMem memory = theString)
				{
					return memory.ReadString(CharSet.Unicode);
				}
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException(nameof(value), "コメントを null にすることはできません。");
				CheckHR(this.ITask.SetComment(value));
			}
		}

		/// <summary>
		/// このタスクを作成したユーザーアカウントを取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"><paramref name="value">value</paramref> に null を指定した場合</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の Creator プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public string Creator
		{
			get
			{
				IntPtr theString;
				CheckHR(this.ITask.GetCreator(out theString));
				using (CoTaskMem memory = theString)
				{
					return memory.ReadString(CharSet.Unicode);
				}
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException(nameof(value), "Creator を null にすることはできません。");
				CheckHR(this.ITask.SetCreator(value));
			}
		}

		/// <summary>
		/// このタスクに対応したオプションデータを取得、または設定します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"><paramref name="value">value</paramref> に null を指定した場合</exception>
		/// <exception cref="ArgumentException"><paramref name="value">value</paramref> に長さ 65535 より大きいバイト配列を指定した場合</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の GetWorkItemData メソッド（Windows 2000 以前）、
		/// SetWorkItemData メソッドを
		/// ご覧ください。
		/// </remarks>
		public byte[] OptionalData
		{
			get
			{
				short count;
				IntPtr dataPointer;
				CheckHR(this.ITask.GetWorkItemData(out count, out dataPointer));
				// count bytes are copied out of the returned buffer before the using block
				// releases it.
				using (CoTaskMem memory = dataPointer)
				{
					return memory.ReadBytes(count);
				}
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				// The length must fit the 16-bit count sent with the data. Up to 65535 bytes pass,
				// and lengths above 32767 are carried in the bit pattern of a negative short.
				if (value.Length > ushort.MaxValue)
					throw new ArgumentException();
				short count = (short)value.Length;
				CheckHR(this.ITask.SetWorkItemData(count, value));
			}
		}

		/// <summary>
		/// このタスクの動作を制御するために使われるタスクフラグを取得、または設定します。ビットフラグの組み合わせです。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <exception cref="InvalidEnumArgumentException"><paramref name="value">value</paramref> に 0 ～ 16383 以外の値を指定した</exception>
		/// <remarks>
		/// 詳細は、インターフェイス ITask の Flags プロパティ（Windows 2000 以前）を
		/// ご覧ください。
		/// </remarks>
		public TaskFlags Flags
		{
			get
			{
				TaskFlags currentFlags;
				CheckHR(this.ITask.GetFlags(out currentFlags));
				return currentFlags;
			}
			set
			{

				// 16383 is 0x3FFF, so only the low 14 bits may be set. Negative values, which have
				// the sign bit set, are refused as well.
				if ((int)value < 0 || (int)value > 16383)
					throw new InvalidEnumArgumentException(nameof(value), (int)value, typeof(TaskFlags));
				CheckHR(this.ITask.SetFlags(value));
			}
		}

		/// <summary>
		/// タスクの実行に必要なアカウント情報を設定します。
		/// </summary>
		/// <param name="accountName">タスクを実行するユーザーアカウント名</param>
		/// <param name="password">accountName で指定したユーザーアカウントのパスワード。<paramref name="accountName">accountName</paramref> に空文字列が渡された時、null が渡されてなければならない</param>
		/// <exception cref="ArgumentNullException"><paramref name="accountName">accountName</paramref> に null を指定した場合</exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="accountName">accountName</paramref> に空文字列が指定され、
		/// <paramref name="password">password</paramref> に null が指定されなかった場合。</exception>
		public void SetAccount(string accountName, string password)
		{
			if (accountName == null)
				throw new ArgumentNullException(nameof(accountName), "アカウント名を null にすることはできません。");
			// An empty account name must come with a null password; the pairing is checked here
			// before anything reaches ITask.
			if (accountName == "" && password != null)
				throw new ArgumentException($"{nameof(accountName)} を空文字列にする場合、{nameof(password)} は null でなければなりません。", nameof(accountName));
			CheckHR(this.ITask.SetAccountInformation(accountName, password));
		}

		/// <summary>
		/// 人間が判読できる文字列アカウント名を返します。戻り値にはドメイン名が含まれます。
		/// </summary>
		public string GetAccount()
		{
			IntPtr wideChars;
			CheckHR(this.ITask.GetAccountInformation(out wideChars));
			// The account string buffer is released after it has been copied into a managed
			// string.
			using (CoTaskMem memory = wideChars)
			{
				return memory.ReadString(CharSet.Unicode);
			}
		}

		/// <summary>
		/// このタスクアイテムをファイルに保存します。
		/// </summary>
		public void Save()
		{
			// Persistence goes through the IPersistFile interface of the same COM object. A null
			// file name saves to the file the object is already bound to, and true keeps that file
			// as its current one.
			IPersistFile theFile = (IPersistFile)this.ITask;
			theFile.Save(null, true);
		}
	}
}
