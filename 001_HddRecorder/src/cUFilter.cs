/*
 * Describes one DirectShow filter by its friendly name, its category GUID and whether it is a
 * compressor.
 */
using System;
using System.Runtime.InteropServices;
using DirectShowLib;

namespace MusicExtractor
{
	public class cUFilter
	{
		private string _friendlyName = "";

		/// <summary>
		/// New instances fall in the audio input device category until Category is set.
		/// </summary>
		private Guid _category = FilterCategory.AudioInputDevice;

		private bool _isCompresser = false;

		public string FriendlyName
		{
			get
			{
				return _friendlyName;
			}
			set
			{
				_friendlyName = value;
			}
		}

		public Guid Category
		{
			get
			{
				return _category;
			}
			set
			{
				_category = value;
			}
		}

		public bool IsCompresser
		{
			get
			{
				return _isCompresser;
			}
			set
			{
				_isCompresser = value;
			}
		}
	}
}
