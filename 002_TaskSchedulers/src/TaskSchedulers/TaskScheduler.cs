using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged;
using MusicExtractor.TaskSchedulers.Interop;
using MusicExtractor.Unmanaged.ComHelpers;

namespace MusicExtractor.TaskSchedulers
{
	/// <summary>
	/// Windows タスクスケジューラ 1.0 の COM インスタンスのマネージド ラッパです。
	/// </summary>
	public sealed class TaskScheduler : ComInterfaceWrapper
	{
		// フィールド
		static private Guid ITaskIid = new Guid("148BD524-A2AB-11CE-B11F-00AA00530503");
		/// <summary>
		/// These GUIDs are passed by ref to the interop calls. A static readonly field cannot be
		/// passed by ref outside a static constructor, so they are plain static fields and must not
		/// be reassigned.
		/// </summary>
		static private Guid CTaskClsid = new Guid("148BD520-A2AB-11CE-B11F-00AA00530503");


		/// <summary>
		/// このクラスの新しいインスタンスを初期化します。
		/// </summary>
		public TaskScheduler()
			: base(new TaskSchedulerClass())
		{
		}

		// プロパティ


		/// <summary>
		/// 内部で使用する ITaskScheduler のインスタンスを返します。
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		private ITaskScheduler ITaskScheduler
		{
			get
			{
				return (ITaskScheduler)this.Instance;
			}
		}


		// メソッド


		/// <summary>
		/// タスク スケジューラ サービスが動作している、ターゲットとなるコンピュータ名を受け取るか、または、ターゲットとなるコンピュータ名を設定します。
		/// </summary>
		/// <returns>ターゲットとなるコンピュータ名。</returns>
		public string TargetComputer
		{
			set
			{
				CheckHR(this.ITaskScheduler.SetTargetComputer(value));
			}
			get
			{
				IntPtr pointer;
				CheckHR(this.ITaskScheduler.GetTargetComputer(out pointer));
				using (CoTaskMem computerMem = pointer)
				{
					return computerMem.ReadString(CharSet.Unicode);
				}
			}
		}


		/// <summary>
		/// 指定した名前のタスクを削除し、削除できたかどうかを返します。
		/// </summary>
		/// <param name="taskName">削除する、タスクの名前。</param>
		/// <returns>削除できたかどうか。true: 削除された、false: 削除できなかった。</returns>
		/// <exception cref="ArgumentNullException">taskName を null に指定した場合</exception>
		/// <remarks>このメソッドを使って .job ファイルを削除できますが、同名の Task クラスのインスタンスを <see cref="GetTask"/> メソッドを使って利用できるようにしていた場合、その Task クラスのインスタンスは当該 .job ファイルの実体が破棄されているため正しく動作しません。このメソッドを呼び出して .job ファイルを削除した場合は、その時点で有効となっている Task クラスのインスタンスは操作しないでください。</remarks>
		public bool DeleteTask(string taskName)
		{
			if (taskName == null)
				throw new ArgumentNullException(nameof(taskName), "taskName を null に指定することはできません。");
			// A missing item is reported as false instead of an exception; any other failure goes
			// through CheckHR.
			HResult hR = this.ITaskScheduler.Delete(taskName);
			if (hR == HResult.CorFileNotFound)
				return false;
			CheckHR(hR);
			return true;
		}

		/// <summary>
		/// このタスクスケジューラ上に登録されているタスクの一覧を取得します。
		/// </summary>
		/// <returns>タスクアイテムの一覧</returns>
		/// <exception cref="COMException">発生条件はありません。</exception>
		public string[] GetTaskNames()
		{
			IEnumWorkItems iEnum;
			CheckHR(this.ITaskScheduler.Enum(out iEnum));

			var list = new List<string>();
			IntPtr names;
			// The wrapper ties the enumerator's lifetime to this block.
			using (var iEnumObj = new ComInterfaceWrapper(iEnum))
			{
				HResult iHr;
				// Items are fetched one at a time. S_FALSE ends the loop normally; any other code
				// that is not S_OK is handed to CheckHR after the loop.
				while ((iHr = iEnum.Next(1, out names, IntPtr.Zero)) == HResult.OK)
				{
					using (CoTaskMem taskMem = names)
					{
						// Next returns a buffer holding an array of string pointers. Both the
						// array buffer and the string it points to are released by the two using
						// blocks.
						using (CoTaskMem arrayMem = taskMem.ReadStructure<IntPtr>())
						{
							string outStr = arrayMem.ReadString(CharSet.Unicode);
							Console.WriteLine(outStr);
							// The directory part and the extension are dropped, leaving only the
							// bare name.
							list.Add(Path.GetFileNameWithoutExtension(outStr));
						}
					}
				}
				if (iHr != HResult.False)
				{
					CheckHR(iHr);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// 指定したタスクのタスクアイテムを取得します。
		/// </summary>
		/// <param name="taskName">取得するタスクの名前。</param>
		/// <returns>対象のタスクを表す <see cref="Task">Task クラス</see>のインスタンス</returns>
		/// <exception cref="ArgumentNullException"><paramref name="taskName">taskName</paramref> に null を指定した場合</exception>
		/// <exception cref="COMException">指定したタスクが見つからなかった場合</exception>
		public Task GetTask(string taskName)
		{
			if (taskName == null)
				throw new ArgumentNullException(nameof(taskName), "タスクアイテムの名前を null にすることはできません。");
			ITask iTask;
			CheckHR(this.ITaskScheduler.Activate(taskName, ref TaskScheduler.ITaskIid, out iTask));
			return new Task(iTask);
		}

		/// <summary>
		/// 新しいタスクアイテムを作成し、保存します。
		/// </summary>
		/// <param name="taskName">作成したいタスクの名前。</param>
		/// <returns>新しいタスクを表す <see cref="Task">Task クラス</see>のインスタンス。</returns>
		/// <exception cref="ArgumentNullException">taskName に null を指定した場合</exception>
		/// <exception cref="IOException">
		/// 既に同名のタスクアイテムが存在する場合。
		/// </exception>
		public Task CreateTask(string taskName)
		{
			if (taskName == null)
				throw new ArgumentNullException(nameof(taskName), "タスクアイテムの名前を null にすることはできません。");
			ITask iTask;
			HResult hr = this.ITaskScheduler.NewWorkItem(taskName, ref CTaskClsid, ref ITaskIid, out iTask);
			if (hr == HResult.OK)
			{
				Task task = new Task(iTask);
				// Saving straight away writes the new item to its file before the wrapper is
				// handed back.
				task.Save();
				return task;
			}
			// An existing item with the same name is surfaced as IOException instead of going
			// through CheckHR.
			if (hr == HResult.FileExists)
				throw new IOException("同名のファイルが既に存在しています。");
			CheckHR(hr);
			return null;
		}

	}
}
