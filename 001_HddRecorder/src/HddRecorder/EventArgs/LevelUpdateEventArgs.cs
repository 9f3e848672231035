/*
 * Event data pairing a double sample time with an integer gain array; the array reference is
 * stored as given, so sender and handlers share one array.
 */
using System;

namespace MusicExtractor
{
	public class LevelUpdateEventArgs : EventArgs
	{
		private int[] _gain;
		private double _sampleTime;

		public LevelUpdateEventArgs(double sampleTime, int[] gain)
		{
			_sampleTime = sampleTime;
			_gain = gain;
		}

		public int[] Gain
		{
			get { return _gain; }
			set { _gain = value; }
		}

		public double SampleTime
		{
			get { return _sampleTime; }
			set { _sampleTime = value; }
		}
	}
}
