/*
 * Holds two lists of selected row indices, one for the extract list and one for the adopt list.
 * Add ignores an index that is already present, Clear empties a list, and the Is…Exist checks test
 * for a non-empty list. The properties return the live lists, so callers can read or change them
 * directly.
 */
using System.Collections.Generic;

namespace MusicExtractor
{
	/// <summary>
	/// 編集ウインドウの更新管理（リストの選択位置を更新後に復元する）
	/// </summary>
	internal class cUEditorWindowUpdater : LFormUpdater
	{
		private List<int> m_extractSelections = new List<int>();

		private List<int> m_adoptSelections = new List<int>();

		public void AddExtractSelections(int index)
		{
			// A linear check that keeps indices in the order they were first added.
			if (!m_extractSelections.Contains(index))
			{
				m_extractSelections.Add(index);
			}
		}

		public void AddAdoptSelections(int index)
		{
			if (!m_adoptSelections.Contains(index))
			{
				m_adoptSelections.Add(index);
			}
		}

		public void ClearExtractSelections()
		{
			m_extractSelections.Clear();
		}

		public void ClearAdoptSelections()
		{
			m_adoptSelections.Clear();
		}

		public bool IsExtractExistSelections()
		{
			return m_extractSelections.Count > 0;
		}

		public bool IsAdoptExistSelections()
		{
			return m_adoptSelections.Count > 0;
		}

		public List<int> ExtractSelections
		{
			get { return m_extractSelections; }
		}

		public List<int> AdoptSelections
		{
			get { return m_adoptSelections; }
		}
	}
}
