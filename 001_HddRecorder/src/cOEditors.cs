/*
 * Manages the editor windows, the shared editor property object, one lazily created title
 * extractor window and an in-memory title/vocal dictionary. The reference-object setup runs
 * through FirstCreateCoObjects, which creates and registers the property object,
 * FirstAttachObject, which stores the hierarchy, and FirstInitializeObject, which reads that
 * property object and so must run after it is created. An opened editor is attached to the
 * hierarchy and tracked in m_editors until it reports Detached or its first analysis is cancelled.
 * Dictionary lookups rank every entry by edit distance and return at most ten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MusicExtractor
{
	/// <summary>
	/// 編集ウインドウ群の管理オブジェクト（編集プロパティ、辞書、タイトル抽出ウインドウを持つ）
	/// </summary>
	class cOEditors : LReferenceObject
	{
		/// <summary>
		/// 辞書から返す候補の数
		/// </summary>
		private const int k_closelyCount = 10;

		/// <summary>
		/// Set in FirstAttachObject and used to attach and detach editor windows, so no editor can
		/// be opened before that call.
		/// </summary>
		private HierarchyList m_hierarchy;
		private cUEditorsProperty m_editorsProperty;
		/// <summary>
		/// This same list instance is handed to the title extractor window when that window is
		/// created.
		/// </summary>
		private List<fUEditorWindow> m_editors = new List<fUEditorWindow>();
		private fUTitleExtractorWindow m_titleExtractor;
		/// <summary>
		/// Each entry is a two-element array of title and vocal; the vocal is stored as "" when
		/// null, so neither element is null.
		/// </summary>
		private List<string[]> m_dictionary = new List<string[]>();
		/// <summary>
		/// Built once when the object is constructed; codec names are looked up as its keys.
		/// </summary>
		private Dictionary<string, cUCodec> m_detectableCodecs = cUSoundGraph.CreateDetectableCodecList();

		#region 初期処理

		public override void FirstCreateCoObjects(List<IReferenceObject> coObjects)
		{
			m_editorsProperty = new cUEditorsProperty();
			coObjects.Add(m_editorsProperty);
		}

		public override void FirstAttachObject(HierarchyList objects)
		{
			m_hierarchy = objects;
		}

		public override void FirstInitializeObject()
		{
			// 抽出に使うコーデックは検出できたものから選ぶ
			if (!m_detectableCodecs.ContainsKey(m_editorsProperty.Codec))
			{
				// Takes the first codec in enumeration order and stops; if nothing was detected
				// the stored codec is left as it was.
				foreach (cUCodec codec in m_detectableCodecs.Values)
				{
					m_editorsProperty.Codec = codec.Name;
					break;
				}
			}
		}

		#endregion

		#region 編集ウインドウ

		/// <summary>
		/// 録音ファイルを新しい編集ウインドウで開き、解析を始める
		/// </summary>
		public fUEditorWindow ExecuteOpenEditor(string filePath)
		{
			fUEditorWindow editor = new fUEditorWindow(filePath);
			((IReferenceObject)editor).NotifyEvent += new NotifyEventDlg(editor_NotifyEvent);
			LReferenceContextUtility.PartialCreateObject(this, editor, m_hierarchy);
			m_editors.Add(editor);
			editor.Show();
			// A false result means the first analysis was cancelled: the subscription, the
			// hierarchy entry and the list entry are undone, the window is disposed and callers
			// get null.
			if (!editor.ExecuteStartAnalysis())
			{
				// 最初の解析を取り消したら、開きかけの編集ウインドウは何も書かずに捨てる
				DetachEditor(editor);
				editor.Dispose();
				return null;
			}
			editor.UpdateView();
			return editor;
		}

		private void editor_NotifyEvent(object sender, NotifyEventArgs e)
		{
			if (e.Status == NotifyEventArgs.NotifyStatus.Detached)
			{
				// The editor is taken from e.CoObject, not from sender.
				DetachEditor((fUEditorWindow)e.CoObject);
			}
		}

		private void DetachEditor(fUEditorWindow editor)
		{
			((IReferenceObject)editor).NotifyEvent -= new NotifyEventDlg(editor_NotifyEvent);
			LReferenceContextUtility.PartialDetachObject(editor, m_hierarchy);
			m_editors.Remove(editor);
		}

		public List<fUEditorWindow> Editors
		{
			get { return m_editors; }
		}

		public cUEditorsProperty EditorsProperty
		{
			get { return m_editorsProperty; }
		}

		#endregion

		#region タイトル抽出

		public void ExtractShowTitleExtractor(fUEditorWindow editor)
		{
			if (m_titleExtractor == null)
			{
				// Created on first use and reused afterwards, so the list and mode flag passed
				// here are fixed at first creation.
				m_titleExtractor = new fUTitleExtractorWindow(m_editors, Properties.Settings.Default.DeveloperMode);
			}
			m_titleExtractor.Show();
			m_titleExtractor.ExecuteTergetEditorWindow(editor);
			m_titleExtractor.UpdateView();
		}

		/// <summary>
		/// Does nothing until the title extractor has been shown at least once.
		/// </summary>
		public void ExecuteSelectTitleExtracor(int pos)
		{
			if (m_titleExtractor != null)
			{
				m_titleExtractor.ExecuteSelectTitleExtracor(pos);
			}
		}

		#endregion

		#region オプション

		public void ExecuteShowOptionDialog()
		{
			// The dialog is filled from the current properties, and values are written back only
			// on OK.
			using (fUEditOptionDialog dialog = new fUEditOptionDialog(m_detectableCodecs))
			{
				dialog.ctlExtractSpanTimeTextBox.Text = m_editorsProperty.ExtractSpan.ToString();
				dialog.ctlExtractThresholdTextBox.Text = m_editorsProperty.ExtractThreshold.ToString();
				dialog.ctlPlayTimeTextBox.Text = m_editorsProperty.PartPlayTime.ToString();
				dialog.ctlAutoPlayCheckBox.Checked = m_editorsProperty.IsAutoPlay;
				dialog.ctlIgnoreOverlapCheckBox.Checked = m_editorsProperty.IsIgnoreOverlap;
				dialog.ctlCombineOverlapCheckBox.Checked = m_editorsProperty.IsCombineOverlap;
				dialog.ctlNormalizeCheckBox.Checked = m_editorsProperty.IsNormalize;
				dialog.ctlEachNormalizeCheckBox.Checked = m_editorsProperty.IsEachNormalize;
				dialog.ctlFadeInTextBox.Text = m_editorsProperty.FadeInTime.ToString();
				dialog.ctlFadeOutTextBox.Text = m_editorsProperty.FadeOutTime.ToString();
				dialog.ctlCodecComboBox.Items.Clear();
				foreach (cUCodec codec in m_detectableCodecs.Values)
				{
					dialog.ctlCodecComboBox.Items.Add(codec.Name);
				}
				dialog.ctlCodecComboBox.Text = m_editorsProperty.Codec;
				dialog.ctlShutdownComboBox.SelectedIndex = (int)m_editorsProperty.ShutdownType;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// Numeric text that fails to parse keeps the previous value instead of raising
					// an error.
					m_editorsProperty.ExtractSpan = ParseOrKeep(dialog.ctlExtractSpanTimeTextBox.Text, m_editorsProperty.ExtractSpan);
					m_editorsProperty.ExtractThreshold = ParseOrKeep(dialog.ctlExtractThresholdTextBox.Text, m_editorsProperty.ExtractThreshold);
					m_editorsProperty.PartPlayTime = ParseOrKeep(dialog.ctlPlayTimeTextBox.Text, m_editorsProperty.PartPlayTime);
					m_editorsProperty.IsAutoPlay = dialog.ctlAutoPlayCheckBox.Checked;
					m_editorsProperty.IsIgnoreOverlap = dialog.ctlIgnoreOverlapCheckBox.Checked;
					m_editorsProperty.IsCombineOverlap = dialog.ctlCombineOverlapCheckBox.Checked;
					m_editorsProperty.IsNormalize = dialog.ctlNormalizeCheckBox.Checked;
					m_editorsProperty.IsEachNormalize = dialog.ctlEachNormalizeCheckBox.Checked;
					m_editorsProperty.FadeInTime = ParseOrKeep(dialog.ctlFadeInTextBox.Text, m_editorsProperty.FadeInTime);
					m_editorsProperty.FadeOutTime = ParseOrKeep(dialog.ctlFadeOutTextBox.Text, m_editorsProperty.FadeOutTime);
					// A typed codec name is accepted only if it is among the detected codecs;
					// otherwise the old codec stays.
					if (m_detectableCodecs.ContainsKey(dialog.ctlCodecComboBox.Text))
					{
						m_editorsProperty.Codec = dialog.ctlCodecComboBox.Text;
					}
					// With no selection SelectedIndex is -1, which is clamped to the first
					// shutdown type.
					m_editorsProperty.ShutdownType = (cUEditorsProperty.Shutdown)Math.Max(0, dialog.ctlShutdownComboBox.SelectedIndex);
				}
			}
		}

		/// <summary>
		/// For example "12" gives 12, while "abc" or "" returns current unchanged.
		/// </summary>
		private static int ParseOrKeep(string text, int current)
		{
			int value;
			return int.TryParse(text, out value) ? value : current;
		}

		#endregion

		#region 辞書

		/// <summary>
		/// 曲名と歌手名の組を辞書に登録する
		/// </summary>
		public void ExecuteAddDictionary(string title, string vocal)
		{
			// A null or empty title is ignored; an exact title/vocal pair already present is not
			// added twice.
			if (string.IsNullOrEmpty(title))
			{
				return;
			}
			foreach (string[] pair in m_dictionary)
			{
				if (pair[0] == title && pair[1] == (vocal ?? ""))
				{
					return;
				}
			}
			m_dictionary.Add(new string[] { title, vocal ?? "" });
		}

		/// <summary>
		/// 曲名が近い順の辞書の組（値は "曲名\t歌手名"）
		/// </summary>
		public SortedList CreateCloselyTitleList(string text)
		{
			return CreateCloselyList(text, 0);
		}

		/// <summary>
		/// 歌手名が近い順の辞書の組（値は "曲名\t歌手名"）
		/// </summary>
		public SortedList CreateCloselyVocalList(string text)
		{
			return CreateCloselyList(text, 1);
		}

		public List<string[]> Dictionary
		{
			get { return m_dictionary; }
		}

		/// <summary>
		/// Each key is the distance padded to six digits followed by the entry index padded to six
		/// digits, e.g. distance 3 at index 12 gives "000003000012". Ordinal sorting therefore
		/// orders by distance and then by insertion order, and the index keeps keys unique. The
		/// padding keeps numeric order only while both numbers stay below one million.
		/// </summary>
		private SortedList CreateCloselyList(string text, int column)
		{
			SortedList all = new SortedList(StringComparer.Ordinal);
			for (int i = 0; i < m_dictionary.Count; i++)
			{
				string[] pair = m_dictionary[i];
				int distance = Distance(text ?? "", pair[column]);
				all.Add(distance.ToString("D6") + i.ToString("D6"), pair[0] + "\t" + pair[1]);
			}
			SortedList closely = new SortedList(StringComparer.Ordinal);
			// Copies the first k_closelyCount keys and values, so the result holds at most ten
			// entries and fewer when the dictionary is smaller.
			for (int i = 0; i < all.Count && i < k_closelyCount; i++)
			{
				closely.Add(all.GetKey(i), all.GetByIndex(i));
			}
			return closely;
		}

		/// <summary>
		/// 二つの文字列の編集距離
		/// </summary>
		private static int Distance(string a, string b)
		{
			// Levenshtein distance kept in one row: row[j] holds the distance between the first i
			// characters of a and the first j of b. For example, "abc" against "abd" gives 1.
			int[] row = new int[b.Length + 1];
			for (int j = 0; j <= b.Length; j++)
			{
				row[j] = j;
			}
			for (int i = 1; i <= a.Length; i++)
			{
				// diagonal holds the previous row's value at j-1 before row[j-1] is overwritten.
				int diagonal = row[0];
				row[0] = i;
				for (int j = 1; j <= b.Length; j++)
				{
					int above = row[j];
					// The three terms are deletion (the previous row at j), insertion (the current
					// row at j-1) and substitution or match (the diagonal).
					row[j] = Math.Min(Math.Min(row[j] + 1, row[j - 1] + 1), diagonal + (a[i - 1] == b[j - 1] ? 0 : 1));
					diagonal = above;
				}
			}
			return row[b.Length];
		}

		#endregion
	}
}
