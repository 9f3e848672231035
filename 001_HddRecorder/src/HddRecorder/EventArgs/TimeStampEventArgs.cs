/*
 * Event data holding a single double sample time, replaceable by handlers through its setter.
 */
using System;

namespace MusicExtractor
{
	public class TimeStampEventArgs : EventArgs
	{
		private double _sampleTime;

		public TimeStampEventArgs(double sampleTime)
		{
			_sampleTime = sampleTime;
		}

		public double SampleTime
		{
			get { return _sampleTime; }
			set { _sampleTime = value; }
		}
	}
}
