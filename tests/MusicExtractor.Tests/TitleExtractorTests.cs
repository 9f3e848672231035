/*
 * Tests drive the title-extractor and editor windows, reading and pressing their private fields
 * and methods through reflection, against an editor opened on a generated WAV whose extracted
 * items have all been adopted. The constructor puts a stubs bin folder first on PATH and hooks
 * Application.Idle to record and dismiss every visible message box. Dispose undoes both hooks and
 * reloads settings, so PATH and settings changes stay inside one test. Tests check m_messages to
 * count the boxes that were shown. The cases are a titles script, a served list, a saved page, and
 * the sync input dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// タイトル抽出（スクリプト、Web のリスト、保存したページ）と同期入力
	/// </summary>
	public class TitleExtractorTests : IDisposable
	{
		private readonly string m_path = Environment.GetEnvironmentVariable("PATH");
		private readonly List<string> m_messages = new List<string>();
		private readonly EventHandler m_closeMessages;

		public TitleExtractorTests()
		{
			// The folder is five levels above the startup path, joined with ':'. Putting it first
			// lets its programs win over same-named ones later on PATH.
			Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../../stubs/bin")) + ":" + m_path);
			// メッセージボックスは閉じて、出たことを記録する
			m_closeMessages = (s, e) =>
			{
				// ToArray snapshots the matches, because closing a box changes
				// Application.OpenForms during the loop. Boxes are matched by type name and
				// visibility.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
				{
					m_messages.Add(box.Text);
					// Setting DialogResult on a modal form ends its ShowDialog, so the code under
					// test continues as if OK were pressed.
					box.DialogResult = DialogResult.OK;
				}
			};
			Application.Idle += m_closeMessages;
		}

		public void Dispose()
		{
			Application.Idle -= m_closeMessages;
			Environment.SetEnvironmentVariable("PATH", m_path);
			// Reload discards the unsaved values that tests set through the settings indexer.
			Properties.Settings.Default.Reload();
		}

		private static object Field(object target, string name)
		{
			// Only private instance fields declared on the runtime type are found. An unknown name
			// makes GetField return null, so GetValue throws.
			return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		/// <summary>曲が二つ採用された編集ウインドウ（ファイル名の末尾が日付）</summary>
		private static fUEditorWindow OpenEditor(cOEditors editors, string date)
		{
			HierarchyList hierarchy = new HierarchyList(null, null);
			LReferenceContextUtility.FirstCreateCoObjects(editors, hierarchy);
			LReferenceContextUtility.FirstAttachObject(hierarchy, hierarchy);
			LReferenceContextUtility.FirstInitializeObject(hierarchy);
			// The parts are seconds and amplitude pairs at 8000 Hz mono: 1 s of silence, a 35 s
			// tone, 1 s of silence, a 35 s tone, then 1 s of silence. This gives the two items,
			// and the date in the file name is what the later URL and arguments use.
			string path = WaveFiles.Tone(Path.Combine(WaveFiles.NewFolder(), "ひる-" + date + ".wav"), 8000, 1, 1, 0, 35, 0.5, 1, 0, 35, 0.5, 1, 0);
			fUEditorWindow editor = editors.ExecuteOpenEditor(path);
			cUMusicManipulator manipulator = (cUMusicManipulator)Field(editor, "m_musicManipulator");
			// Each pass adopts item 0. The loop ends only once ExtractList is empty.
			while (manipulator.ExtractList.Count > 0)
			{
				manipulator.SetTergetFromExtract(0);
				manipulator.MoveToAdoptList(false);
			}
			return editor;
		}

		private static string[] Adopted(fUEditorWindow editor)
		{
			// Joining title and vocal with '/' lets one array comparison check both.
			return ((cUMusicManipulator)Field(editor, "m_musicManipulator")).AdoptList.Select(i => i.MusicTitle + "/" + i.VocalName).ToArray();
		}

		private static List<string> Titles(fUTitleExtractorWindow window)
		{
			return (List<string>)Field(window, "m_titles");
		}

		[Fact]
		public void ScriptTitlesAreListedAndAppliedToTheAdoptedItems()
		{
			string folder = Path.Combine(Application.StartupPath, "TitleExtractor");
			Directory.CreateDirectory(folder);
			// The third line echoes $1 and $2. The expected output shows the script receives
			// "Extract" and the file name's date.
			File.WriteAllText(Path.Combine(folder, "番組表.vbs"), "echo '川の流れのように(美空ひばり)'\necho '天城越え(石川さゆり)'\necho \"日付 $1 $2\"\n");
			try
			{
				cOEditors editors = new cOEditors();
				fUEditorWindow editor = OpenEditor(editors, "20261209");
				editors.ExtractShowTitleExtractor(editor);
				fUTitleExtractorWindow window = (fUTitleExtractorWindow)Field(editors, "m_titleExtractor");
				Assert.Equal(new[] { "川の流れのように(美空ひばり)", "天城越え(石川さゆり)", "日付 Extract 20261209" }, Titles(window));

				((Button)Field(window, "ctlOKButton")).PerformClick();
				// Only two items are adopted, so they take the first two titles in order and split
				// them at the parentheses.
				Assert.Equal(new[] { "川の流れのように/美空ひばり", "天城越え/石川さゆり" }, Adopted(editor));

				// 実行ファイルだけのスクリプトは直接動かし、パイプに収まらない出力も読む
				File.Delete(Path.Combine(folder, "番組表.vbs"));
				string exe = Path.Combine(folder, "番組表.exe");
				File.WriteAllText(exe, "#!/bin/sh\nfor i in $(seq 1 5000); do printf '曲%d(歌手 %s)\\r\\n' $i $1; done\n");
				// WaitForExit makes sure the execute bit is set before the script is run.
				System.Diagnostics.Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
				window.ExecuteTergetEditorWindow(editor);
				Assert.Equal(5000, Titles(window).Count);
				// The CRLF is trimmed, and $1 is again "Extract".
				Assert.Equal("曲1(歌手 Extract)", Titles(window)[0]);
				Assert.Empty(m_messages);
				editor.Close();
				window.Dispose();
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void DeveloperModeReadsTheServedListNarrowedAndReportsAMissingOne()
		{
			// A random port is used so that a fixed one cannot be taken.
			int port = new Random().Next(20000, 40000);
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://localhost:" + port + "/");
			server.Start();
			// The background thread answers with 200 and the CSV only for that one path, and with
			// an empty 404 otherwise. GetContext throws after Stop, the catch swallows it, and the
			// loop exits.
			new Thread(() =>
			{
				while (server.IsListening)
				{
					try
					{
						HttpListenerContext context = server.GetContext();
						// The CSV has a header row, full-width letters and an ideographic space.
						byte[] body = Encoding.UTF8.GetBytes("No.,Song,Artist\n1,ＡＢＣ　ソング,アーティスト\n2,川の流れのように,美空ひばり\n");
						context.Response.StatusCode = context.Request.Url.AbsolutePath == "/csv/20150301.txt" ? 200 : 404;
						context.Response.OutputStream.Write(body, 0, context.Response.StatusCode == 200 ? body.Length : 0);
						context.Response.Close();
					}
					catch (Exception)
					{
					}
				}
			}) { IsBackground = true }.Start();
			// The yyyyMMdd part of the URL is filled from the editor's date, which is why only the
			// first editor gets a 200.
			Properties.Settings.Default["ProgramListUrl"] = "http://localhost:" + port + "/csv/yyyyMMdd.txt";
			Properties.Settings.Default["DeveloperMode"] = true;
			try
			{
				cOEditors editors = new cOEditors();
				fUEditorWindow editor = OpenEditor(editors, "20150301");
				editors.ExtractShowTitleExtractor(editor);
				fUTitleExtractorWindow window = (fUTitleExtractorWindow)Field(editors, "m_titleExtractor");
				// The header and number column are dropped, and each row becomes Song(Artist).
				// Full-width ASCII and the space turn half-width, and the katakana turn half-width
				// too.
				Assert.Equal(new[] { "ABC ｿﾝｸﾞ(ｱｰﾃｨｽﾄ)", "川の流れのように(美空ひばり)" }, Titles(window));
				Assert.Empty(m_messages);
				editor.Close();

				editor = OpenEditor(editors, "20150302");
				m_messages.Clear();
				editors.ExtractShowTitleExtractor(editor);
				// The 404 gives exactly one box, whose caption is the application name.
				Assert.Equal(new[] { Properties.Resources.Application_Name }, m_messages);
				editor.Close();
				window.Dispose();
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void DeveloperModeReadsTheSavedPageOfTheDayAndReportsWhenThereIsNone()
		{
			Properties.Settings.Default["DeveloperMode"] = true;
			string folder = cUPathUtility.MusiclinePath();
			try
			{
				cOEditors editors = new cOEditors();
				fUEditorWindow editor = OpenEditor(editors, "20261209");
				editors.ExtractShowTitleExtractor(editor);
				// Before any page exists, one box is shown.
				Assert.Single(m_messages);

				Directory.CreateDirectory(folder);
				// 日の字が見出しの前にもあり、（ のない歌手もいる
				File.WriteAllText(Path.Combine(folder, "musicline.html"), "<html><body><p>この放送をシェア</p><a href=\"x\">日曜版 詳細を見る 12月9日</a>\n"
					+ "「オープニング」番組（NHK）「川の流れのように」美空ひばり（作詞：秋元康）「津軽海峡・冬景色」石川さゆり（作曲）「天城越え」石川さゆり「エンディング」番組（NHK）"
					+ "<p>ご意見・お問い合わせ</p></body></html>", Encoding.UTF8);
				fUTitleExtractorWindow window = (fUTitleExtractorWindow)Field(editors, "m_titleExtractor");
				window.ExecuteTergetEditorWindow(editor);
				// Entries whose performer is 番組 are dropped. The text from （ onward is cut from
				// the artist, and the middle dot turns half-width.
				Assert.Equal(new[] { "川の流れのように(美空ひばり)", "津軽海峡･冬景色(石川さゆり)", "天城越え(石川さゆり)" }, Titles(window));
				// A successful read adds no box.
				Assert.Single(m_messages);

				// その日の番組に曲がない
				File.WriteAllText(Path.Combine(folder, "musicline.html"), "<p>この放送をシェア</p>詳細を見る 12月9日<p>ご意見・お問い合わせ</p>", Encoding.UTF8);
				window.ExecuteTergetEditorWindow(editor);
				// A day heading with no songs gives an empty list and no box.
				Assert.Empty(Titles(window));
				Assert.Single(m_messages);

				// 終わりの目印のないページ
				File.WriteAllText(Path.Combine(folder, "musicline.html"), "<p>この放送をシェア</p>詳細を見る 12月9日「天城越え」石川さゆり", Encoding.UTF8);
				window.ExecuteTergetEditorWindow(editor);
				// A page without the end marker adds a second box.
				Assert.Equal(2, m_messages.Count);
				editor.Close();
				window.Dispose();
			}
			finally
			{
				if (Directory.Exists(folder))
				{
					Directory.Delete(folder, true);
				}
			}
		}

		[Fact]
		public void InputSyncAsksForTheStartAndRefusesAWrongFormat()
		{
			cOEditors editors = new cOEditors();
			fUEditorWindow editor = OpenEditor(editors, "20261209");
			cUMusicManipulator manipulator = (cUMusicManipulator)Field(editor, "m_musicManipulator");
			manipulator.AddAssignItem(5);
			int first = manipulator.AdoptList[0].StartTime;
			// executeInputSyncronise is private, so it is invoked through reflection.
			MethodInfo sync = typeof(fUEditorWindow).GetMethod("executeInputSyncronise", BindingFlags.NonPublic | BindingFlags.Instance);
			// The first answer has a letter in the seconds and must be refused. The second asks
			// for half a second.
			foreach (string answer in new[] { "00:00:0x.00", "00:00:00.50" })
			{
				string asked = null;
				EventHandler idle = null;
				idle = (s, e) =>
				{
					// Only a plain Form matches, which is the input dialog; message boxes are left
					// to m_closeMessages.
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == typeof(Form) && f.Visible);
					if (box != null)
					{
						// The handler unsubscribes itself, so each invoke answers exactly one
						// dialog.
						Application.Idle -= idle;
						TextBox text = box.Controls.OfType<TextBox>().Single();
						asked = text.Text;
						text.Text = answer;
						box.DialogResult = DialogResult.OK;
					}
				};
				Application.Idle += idle;
				sync.Invoke(editor, null);
				// Both prompts offer the same text, so the refused answer did not change the
				// start.
				Assert.Equal("00:00:00.50", asked);
			}
			// The single box is the refusal of the bad format.
			Assert.Single(m_messages);
			Assert.InRange(manipulator.AdoptList[0].StartTime, 3, 7);
			// The accepted answer moved the start away from its value before the sync.
			Assert.NotEqual(first, manipulator.AdoptList[0].StartTime);
			editor.Close();
		}
	}
}
