/*
 * Event data holding one string, stored unchecked, so it may be null.
 */
using System;

namespace MusicExtractor
{
	public class StringEventArgs : EventArgs
	{
		private string _text;

		public StringEventArgs(string text)
		{
			_text = text;
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}
	}
}
