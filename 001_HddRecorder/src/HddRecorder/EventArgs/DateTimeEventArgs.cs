/*
 * Event data holding one DateTime value, which handlers can also replace.
 */
using System;

namespace MusicExtractor
{
	public class DateTimeEventArgs : EventArgs
	{
		private DateTime _date;

		public DateTimeEventArgs(DateTime date)
		{
			_date = date;
		}

		public DateTime Date
		{
			get { return _date; }
			set { _date = value; }
		}
	}
}
