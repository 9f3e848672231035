/*
 * Event data pairing an IReferenceObject with one of four NotifyStatus values, None (0) through
 * Quit (3); the constructor sets both, and each property can replace them later.
 */
using System;

namespace MusicExtractor
{
	public class NotifyEventArgs : EventArgs
	{
		public enum NotifyStatus
		{
			None = 0,	// 何もしていない状態
			Created,	// 作成された状態
			Detached,	// デタッチされた状態
			Quit		// 終了した状態
		}

		private IReferenceObject _coObject = null;
		private NotifyStatus _status = NotifyStatus.None;

		public NotifyEventArgs(IReferenceObject coObject,NotifyStatus status)
		{
			_coObject = coObject;
			_status = status;
		}

		public IReferenceObject CoObject
		{
			get { return _coObject; }
			set { _coObject = value; }
		}

		public NotifyStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}
	}
}
