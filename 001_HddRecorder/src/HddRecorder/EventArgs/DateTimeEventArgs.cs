using System;

namespace MusicExtractor
{
	public class DeteTimeEventArgs : EventArgs
	{
		private DateTime _date;

		public DeteTimeEventArgs(DateTime date)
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
