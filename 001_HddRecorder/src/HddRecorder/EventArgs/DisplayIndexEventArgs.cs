/*
 * Event data pairing two integers, Left and Width, passed in together and each replaceable
 * afterwards through its own property.
 */
using System;

namespace MusicExtractor
{
	public class DisplayIndexEventArgs : EventArgs
	{
		private int _left;
		private int _width;

		public DisplayIndexEventArgs(int left,int width)
		{
			_left = left;
			_width = width;
		}

		public int Left
		{
			get { return _left; }
			set { _left = value; }
		}

		public int Width
		{
			get { return _width; }
			set { _width = value; }
		}
	}
}
