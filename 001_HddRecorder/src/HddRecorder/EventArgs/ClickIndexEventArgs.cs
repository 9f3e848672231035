/*
 * Event data holding one integer index, which handlers can also replace.
 */
using System;

namespace MusicExtractor
{
	public class ClickIndexEventArgs : EventArgs
	{
		private int _index;

		public ClickIndexEventArgs(int index)
		{
			_index = index;
		}

		public int Index
		{
			get { return _index; }
			set { _index = value; }
		}
	}
}
