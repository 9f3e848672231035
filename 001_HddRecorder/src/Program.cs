/*
 * Builds the editor hierarchy, then runs the recorder window inside a using block, so the recorder
 * is disposed when the message loop ends. With the argument silent, the window starts minimized,
 * and a timer keeps it minimized until it has stayed that way for several checks in a row. The
 * three LReferenceContextUtility calls are made in the order create, attach, initialize before any
 * window exists.
 */
using System;
using System.Windows.Forms;

namespace MusicExtractor
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのエントリ ポイント（予約タスクからは引数 silent で起動される）
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// 編集ウインドウが参照する階層を作る
			cOEditors editors = new cOEditors();
			HierarchyList hierarchy = new HierarchyList(null, null);
			LReferenceContextUtility.FirstCreateCoObjects(editors, hierarchy);
			LReferenceContextUtility.FirstAttachObject(hierarchy, hierarchy);
			LReferenceContextUtility.FirstInitializeObject(hierarchy);

			using (cUHddRecorder recorder = new cUHddRecorder())
			{
				fORecorderWindow window = new fORecorderWindow(recorder, editors);
				if (Array.IndexOf(args, "silent") >= 0)
				{
					window.WindowState = FormWindowState.Minimized;
					// Mono は表示前の最小化を反映せず、表示のあとの最小化もウインドウマネージャーと競うので、
					// 最小化が続けて見えるまで最小化し直す
					Timer minimizer = new Timer();
					minimizer.Interval = 200;
					int minimized = 0;
					minimizer.Tick += delegate
					{
						// Each 200 ms tick puts back a window that is not minimized, going through
						// Normal first, and resets the count. Five minimized ticks in a row (about
						// one second) dispose of the timer, which ends the checks.
						if (window.WindowState != FormWindowState.Minimized)
						{
							minimized = 0;
							window.WindowState = FormWindowState.Normal;
							window.WindowState = FormWindowState.Minimized;
						}
						else if (++minimized >= 5)
						{
							minimizer.Dispose();
						}
					};
					window.Shown += delegate { minimizer.Start(); };
				}
				Application.Run(window);
			}
		}
	}
}
