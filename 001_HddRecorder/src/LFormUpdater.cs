/*
 * Batches view-refresh callbacks. OrderUpdateInfo fixes the sequence they may run in, and
 * AddUpdateInfo marks one as pending. UpdateView then runs only the pending callbacks in that
 * sequence, with Supress true during the run, and clears the pending set.
 */
using System;
using System.Collections.Generic;

namespace MusicExtractor
{
	internal class LFormUpdater
	{
		private bool _supress;

		private List<UpdateViewInfo> m_updateOrder = new List<UpdateViewInfo>();

		private Dictionary<UpdateViewInfo, UpdateViewInfo> m_updateInfo = new Dictionary<UpdateViewInfo, UpdateViewInfo>();

		public void OrderUpdateInfo(UpdateViewInfo info)
		{
			if (!m_updateOrder.Contains(info))
			{
				m_updateOrder.Add(info);
			}
		}

		public void AddUpdateInfo(UpdateViewInfo info)
		{
			if (!m_updateInfo.ContainsKey(info))
			{
				m_updateInfo.Add(info, info);
			}
		}

		public void UpdateView()
		{
			_supress = true;
			foreach (UpdateViewInfo item in m_updateOrder)
			{
				// A callback marked pending but never passed to OrderUpdateInfo is not run, yet is
				// still cleared afterwards.
				if (m_updateInfo.ContainsKey(item))
				{
					item();
				}
			}
			_supress = false;
			m_updateInfo.Clear();
		}

		public bool Supress
		{
			get
			{
				return _supress;
			}
			set
			{
				_supress = value;
			}
		}
	}
}
