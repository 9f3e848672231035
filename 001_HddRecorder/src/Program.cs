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
					// Mono は表示前の最小化を反映しないので、表示のあとでもう一度最小化する
					window.Shown += delegate
					{
						window.BeginInvoke(new MethodInvoker(delegate
						{
							window.WindowState = FormWindowState.Normal;
							window.WindowState = FormWindowState.Minimized;
						}));
					};
				}
				Application.Run(window);
			}
		}
	}
}
