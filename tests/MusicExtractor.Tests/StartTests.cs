/*
 * Tests build a hierarchy around a cOEditors with the create, attach and initialize sequence, then
 * exercise what hangs off it. This covers editor windows opened on generated WAV files, the title
 * and singer dictionary, the option and reservation dialogs, shutdown handling, and saving and
 * restoring settings. Private fields and handlers are reached by reflection. Modal dialogs are
 * driven from Application.Idle handlers or a Windows Forms timer, since the opening call only
 * returns once the dialog closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// 起動が作るもの（階層、編集ウインドウ、辞書、オプション、予約、保存した設定）
	/// </summary>
	public class StartTests
	{
		/// <summary>
		/// Runs create, attach and initialize in that order. The hierarchy is returned so tests can
		/// look up objects added later.
		/// </summary>
		private static HierarchyList Start(cOEditors editors)
		{
			HierarchyList hierarchy = new HierarchyList(null, null);
			LReferenceContextUtility.FirstCreateCoObjects(editors, hierarchy);
			LReferenceContextUtility.FirstAttachObject(hierarchy, hierarchy);
			LReferenceContextUtility.FirstInitializeObject(hierarchy);
			return hierarchy;
		}

		private static object Field(object target, string name)
		{
			return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		/// <summary>次に開いたダイアログを、渡した処理で操作する</summary>
		private static void OnNextDialog<T>(Action<T> action) where T : Form
		{
			// Declared null first so the lambda can refer to itself. It unregisters before acting,
			// so the action runs only once.
			EventHandler idle = null;
			idle = (s, e) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (dialog != null && dialog.Visible)
				{
					Application.Idle -= idle;
					action(dialog);
				}
			};
			Application.Idle += idle;
		}

		[Fact]
		public void OpenedEditorGetsEditorsAndPropertyAndLeavesOnClose()
		{
			cOEditors editors = new cOEditors();
			HierarchyList hierarchy = Start(editors);
			string path = WaveFiles.Tone(Path.Combine(WaveFiles.NewFolder(), "rec.wav"), 8000, 1, 1, 0, 40, 0.5, 1, 0);
			fUEditorWindow editor = editors.ExecuteOpenEditor(path);

			Assert.Same(editors, Field(editor, "m_editors"));
			Assert.Same(editors.EditorsProperty, Field(editor, "m_editorsProperty"));
			Assert.Same(hierarchy.Child("cOEditors"), LReferenceContextUtility.FindHierarchyList(editor, hierarchy).Parent);
			// The generated file is expected to yield exactly one extract after analysis.
			Assert.Single(((cUMusicManipulator)Field(editor, "m_musicManipulator")).ExtractList);

			// Closing removes the editor from Editors and from the hierarchy, while the
			// recording's attribute file is left in place.
			editor.Close();
			Assert.Empty(editors.Editors);
			Assert.Null(LReferenceContextUtility.FindHierarchyList(editor, hierarchy));
			Assert.True(cUPathUtility.AttributeExist(path));
		}

		[Fact]
		public void CancelledFirstAnalysisLeavesNoEditor()
		{
			cOEditors editors = new cOEditors();
			HierarchyList hierarchy = Start(editors);
			string path = WaveFiles.Tone(Path.Combine(WaveFiles.NewFolder(), "rec.wav"), 8000, 1, 600, 0.5);
			// 解析中は Idle が来ないので、タイマーで進捗ダイアログのキャンセルを押す
			Timer timer = new Timer { Interval = 50 };
			// The timer stops itself before clicking, so cancel is pressed only once.
			timer.Tick += (s, e) =>
			{
				fUProgressDialog dialog = Application.OpenForms.OfType<fUProgressDialog>().FirstOrDefault(d => d.Visible);
				if (dialog != null)
				{
					timer.Stop();
					((Button)Field(dialog, "ctlCancelButton")).PerformClick();
				}
			};
			timer.Start();

			// A cancelled analysis returns null and leaves no window, no hierarchy entry and no
			// attribute file.
			Assert.Null(editors.ExecuteOpenEditor(path));
			timer.Dispose();
			Assert.Empty(editors.Editors);
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is fUEditorWindow);
			Assert.DoesNotContain(hierarchy.Child("cOEditors"), child => child.Obj is fUEditorWindow);
			Assert.False(cUPathUtility.AttributeExist(path));
		}

		[Fact]
		public void TypedStartPlaysOnlyWithAutoPlay()
		{
			cOEditors editors = new cOEditors();
			Start(editors);
			string path = WaveFiles.Tone(Path.Combine(WaveFiles.NewFolder(), "rec.wav"), 8000, 1, 1, 0, 40, 0.5, 1, 0);
			fUEditorWindow editor = editors.ExecuteOpenEditor(path);
			cUMusicManipulator manipulator = (cUMusicManipulator)Field(editor, "m_musicManipulator");
			cUSoundPlayer player = (cUSoundPlayer)Field(manipulator, "m_player");
			TextBox start = (TextBox)Field(editor, "ctlStartTimeTextBox");
			MethodInfo leave = typeof(fUEditorWindow).GetMethod("ctlStartTimeTextBox_Leave", BindingFlags.NonPublic | BindingFlags.Instance);
			// Targets the first extract, so the typed start time applies to it.
			manipulator.SetTergetFromExtract(0);

			List<bool> played = new List<bool>();
			foreach (bool autoPlay in new[] { false, true })
			{
				editors.EditorsProperty.IsAutoPlay = autoPlay;
				start.Text = "00:00:02";
				// The Leave handler is invoked by reflection instead of by moving focus.
				leave.Invoke(editor, new object[] { start, EventArgs.Empty });
				played.Add(player.PlayState() == DirectShowLib.FilterState.Running);
				// Playback is stopped after each pass, so the next check starts from a stopped
				// player.
				manipulator.ForceStopPlaying();
			}
			Assert.Equal(new[] { false, true }, played);
			editor.Close();
		}

		[Fact]
		public void DictionaryListsTheClosestPairsFirst()
		{
			cOEditors editors = new cOEditors();
			Start(editors);
			editors.ExecuteAddDictionary("川の流れのように", "美空ひばり");
			editors.ExecuteAddDictionary("川の流れのように", "美空ひばり");
			editors.ExecuteAddDictionary("津軽海峡冬景色", "石川さゆり");
			editors.ExecuteAddDictionary("天城越え", "石川さゆり");
			editors.ExecuteAddDictionary("", "名無し");
			for (int i = 0; i < 12; i++)
			{
				editors.ExecuteAddDictionary("曲" + i, "歌手" + i);
			}

			SortedList titles = editors.CreateCloselyTitleList("川の流れ");
			// The closest-title list holds 10 entries although the dictionary has 15. Its values
			// join title and singer with a tab.
			Assert.Equal(10, titles.Count);
			Assert.Equal("川の流れのように\t美空ひばり", titles.GetByIndex(0));
			SortedList vocals = editors.CreateCloselyVocalList("石川さゆり");
			// Both songs by this singer are expected first, in this order.
			Assert.Equal(new[] { "津軽海峡冬景色\t石川さゆり", "天城越え\t石川さゆり" }, vocals.Values.Cast<string>().Take(2));
			// The count is 15 = 1 + 1 + 1 + 12: the repeated pair and the pair with an empty title
			// add nothing.
			Assert.Equal(15, editors.Dictionary.Count);
		}

		[Fact]
		public void OptionDialogShowsAndStoresTheEditorsProperty()
		{
			cOEditors editors = new cOEditors();
			Start(editors);
			string shownSpan = null;
			OnNextDialog<fUEditOptionDialog>(dialog =>
			{
				// Before any change, the dialog shows the stored extract span of 30.
				shownSpan = dialog.ctlExtractSpanTimeTextBox.Text;
				dialog.ctlExtractSpanTimeTextBox.Text = "45";
				dialog.ctlExtractThresholdTextBox.Text = "-40";
				// The fade-in text is not a number, and FadeInTime is still expected to be 5 after
				// OK.
				dialog.ctlFadeInTextBox.Text = "not a number";
				dialog.ctlNormalizeCheckBox.Checked = false;
				// Index 4 of the shutdown list is expected to map to Shutdown.BootTimer.
				dialog.ctlShutdownComboBox.SelectedIndex = 4;
				dialog.DialogResult = DialogResult.OK;
			});
			// The idle handler had to be registered before this call, since the call blocks until
			// the dialog closes.
			editors.ExecuteShowOptionDialog();

			cUEditorsProperty property = editors.EditorsProperty;
			Assert.Equal("30", shownSpan);
			Assert.Equal(45, property.ExtractSpan);
			Assert.Equal(-40, property.ExtractThreshold);
			Assert.Equal(5, property.FadeInTime);
			Assert.False(property.IsNormalize);
			Assert.Equal(cUEditorsProperty.Shutdown.BootTimer, property.ShutdownType);
		}

		[Fact]
		public void ReservationDialogWritesAnItemTheCoordinatorsSchedule()
		{
			using (cUHddRecorder recorder = new cUHddRecorder())
			{
				cUTimerItem item = new cUTimerItem();
				item.DeviceName = recorder.DefaultDeviceName;
				DateTime tomorrow = DateTime.Today.AddDays(1);
				OnNextDialog<fUTimerReserveDialog>(dialog =>
				{
					((CheckBox)Field(dialog, "ctlOnCheckBox")).Checked = true;
					((TextBox)Field(dialog, "ctlFileNameTextBox")).Text = "予約";
					((RadioButton)Field(dialog, "ctlFixdayRadioButton")).Checked = true;
					((DateTimePicker)Field(dialog, "ctlFixDatePicker")).Value = tomorrow;
					((DateTimePicker)Field(dialog, "ctlStartTimePicker")).Value = DateTime.Today.AddHours(10);
					((DateTimePicker)Field(dialog, "ctlStopTimePicker")).Value = DateTime.Today.AddHours(11.5);
					((CheckBox)Field(dialog, "ctlDefaultFolderCheckBox")).Checked = true;
					((Button)Field(dialog, "ctlOKButton")).PerformClick();
				});
				using (fUTimerReserveDialog dialog = new fUTimerReserveDialog(recorder, item))
				{
					Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				}
				Assert.True(item.IsOn && item.IsFixday);
				Assert.Equal("予約", item.FileName);
				Assert.Equal(tomorrow, item.FixDate);
				// Fields left untouched in the dialog take Line In and the device's current
				// quality.
				Assert.Equal("Line In", item.InputPin);
				Assert.Equal(recorder.DetectableDevices[item.DeviceName].CurrentQuality, item.Quality);

				recorder.TimerReserves.Add(item);
				recorder.UpdateTimerCoordinator();
				// Reads the private _timerCoodinators list by its name as spelled. Its first
				// coordinator's history carries tomorrow's 10:00 to 11:30 window.
				cUHistoryItem next = ((IList<cUCoordinator>)Field(recorder, "_timerCoodinators"))[0].MyHistory;
				Assert.Equal(tomorrow.AddHours(10), next.StartTime);
				Assert.Equal(tomorrow.AddHours(11.5), next.StopTime);
			}
		}

		[Fact]
		public void KeptSettingsComeBackAfterARestart()
		{
			// Settings are saved to a file in a fresh folder. A second recorder and editors then
			// read them back as if after a restart.
			string path = Path.Combine(WaveFiles.NewFolder(), "MusicExtractor.ini");
			string folder = WaveFiles.NewFolder();
			using (cUHddRecorder recorder = new cUHddRecorder())
			{
				cOEditors editors = new cOEditors();
				Start(editors);
				recorder.DefaultRecordFolder = folder;
				cUDevice device = recorder.DetectableDevices.Values.First();
				device.CurrentQuality = device.Qualities.Keys.Last();
				device.CurrentInputPin = device.InputPins.Keys.Last();
				editors.EditorsProperty.ShutdownType = cUEditorsProperty.Shutdown.Standby;
				editors.EditorsProperty.ExtractThreshold = -50;
				editors.ExecuteAddDictionary("ひるの歌", "歌手");
				cUTimerItem item = new cUTimerItem();
				item.IsOn = true;
				item.IsMonday = true;
				item.FileName = "月曜の録音";
				item.StartTime = new TimeSpan(12, 15, 0);
				item.FixDate = new DateTime(2026, 12, 9);
				// CodecQuality bytes are also expected to survive the file unchanged.
				item.CodecQuality = new byte[] { 1, 2, 3 };
				recorder.TimerReserves.Add(item);
				fORecorderWindow.WriteSettings(recorder, editors, path);
			}
			using (cUHddRecorder recorder = new cUHddRecorder())
			{
				cOEditors editors = new cOEditors();
				Start(editors);
				fORecorderWindow.ReadSettings(recorder, editors, path);
				Assert.Equal(folder, recorder.DefaultRecordFolder);
				cUDevice device = recorder.DetectableDevices.Values.First();
				Assert.Equal(device.Qualities.Keys.Last(), device.CurrentQuality);
				Assert.Equal(device.InputPins.Keys.Last(), device.CurrentInputPin);
				Assert.Equal(cUEditorsProperty.Shutdown.Standby, editors.EditorsProperty.ShutdownType);
				Assert.Equal(-50, editors.EditorsProperty.ExtractThreshold);
				Assert.Equal("歌手", editors.Dictionary.Single()[1]);
				cUTimerItem item = recorder.TimerReserves.Single();
				// Only Monday was set, and IsSunday must stay false.
				Assert.True(item.IsOn && item.IsMonday && !item.IsSunday);
				Assert.Equal("月曜の録音", item.FileName);
				Assert.Equal(new TimeSpan(12, 15, 0), item.StartTime);
				Assert.Equal(new DateTime(2026, 12, 9), item.FixDate);
				Assert.Equal(new byte[] { 1, 2, 3 }, item.CodecQuality);
			}
		}
	
		[Fact]
		public void KeptFolderThatIsGoneFallsBackToTheDefault()
		{
			string path = Path.Combine(WaveFiles.NewFolder(), "MusicExtractor.ini");
			string folder = WaveFiles.NewFolder();
			using (cUHddRecorder recorder = new cUHddRecorder())
			{
				recorder.DefaultRecordFolder = folder;
				fORecorderWindow.WriteSettings(recorder, Started(), path);
			}
			// The saved folder is deleted before reading. ReadSettings is then expected to keep
			// the recorder's own default instead.
			Directory.Delete(folder);
			using (cUHddRecorder recorder = new cUHddRecorder())
			{
				string defaultFolder = recorder.DefaultRecordFolder;
				fORecorderWindow.ReadSettings(recorder, Started(), path);
				Assert.Equal(defaultFolder, recorder.DefaultRecordFolder);
			}
		}

		[Fact]
		public void ShutdownEventActsOnTheShutdownOption()
		{
			string state = WaveFiles.NewFolder();
			// PATH is saved so the finally block can restore it. The bin folder found relative to
			// the test output is put first, so the shutdown command is looked up there and logs to
			// shutdown.log in the state folder.
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("STUB_STATE", state);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", state);
			Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin")) + ":" + path);
			try
			{
				using (cUHddRecorder recorder = new cUHddRecorder())
				using (fORecorderWindow window = new fORecorderWindow(recorder, Started()))
				{
					cOEditors editors = (cOEditors)Field(window, "m_editors");
					MethodInfo shutdown = typeof(cUHddRecorder).GetMethod("ShutdownSystem", BindingFlags.NonPublic | BindingFlags.Instance);
					// With the shutdown option at its default, ShutdownSystem runs no command and
					// no log appears.
					shutdown.Invoke(recorder, null);
					Assert.False(File.Exists(Path.Combine(state, "shutdown.log")));

					editors.EditorsProperty.ShutdownType = cUEditorsProperty.Shutdown.Shutdown;
					shutdown.Invoke(recorder, null);
					// The command runs as another process, so the test waits half a second before
					// reading its log.
					System.Threading.Thread.Sleep(500);
					Assert.Contains("shutdown.exe /s", File.ReadAllText(Path.Combine(state, "shutdown.log")));
					// The shutdown path is also expected to save MusicExtractor.ini under the
					// folder given by XDG_CONFIG_HOME.
					Assert.True(File.Exists(Path.Combine(state, "MusicExtractor", "MusicExtractor.ini")));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				Environment.SetEnvironmentVariable("STUB_STATE", null);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
			}
		}

		/// <summary>
		/// Builds a cOEditors with its hierarchy for tests that never use the hierarchy itself.
		/// </summary>
		private static cOEditors Started()
		{
			cOEditors editors = new cOEditors();
			Start(editors);
			return editors;
		}
	}
}
