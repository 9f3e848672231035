/*
 * Event data holding one integer percentage; no range is enforced, so any int passes through.
 */
using System;

namespace MusicExtractor
{
	public class PercentageEventArgs : EventArgs
	{
		private int _percentage;

		public PercentageEventArgs(int percentage)
		{
			_percentage = percentage;
		}

		public int Percentage
		{
			get { return _percentage; }
			set { _percentage = value; }
		}
	}
}
