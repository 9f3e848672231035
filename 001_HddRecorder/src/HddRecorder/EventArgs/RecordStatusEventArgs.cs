/*
 * Event data carrying a nested two-state enum, Start (0) or Stop (1), chosen at construction and
 * replaceable later.
 */
using System;

namespace MusicExtractor
{
	public class RecordStatusEventArgs : EventArgs
	{
		private RecordStatus _status;

		public RecordStatusEventArgs(RecordStatus status)
		{
			_status = status;
		}

		public enum RecordStatus
		{
			Start = 0,
			Stop
		}

		public RecordStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}
	}
}
