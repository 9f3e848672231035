/*
 * Holds a codec's name, file extension, quality byte block and filter list, with helpers that
 * build a copy or take over another codec's settings.
 */
using DirectShowLib;
using System.Collections.Generic;

namespace MusicExtractor
{
	public class cUCodec
	{
		private string _name = string.Empty;

		private string _extension = string.Empty;

		private byte[] _codecQuality = null;

		private List<cUFilter> _filters = new List<cUFilter>();

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public string Extension
		{
			get
			{
				return _extension;
			}
			set
			{
				_extension = value;
			}
		}

		public byte[] CodecQuality
		{
			get
			{
				return _codecQuality;
			}
			set
			{
				_codecQuality = value;
			}
		}

		public List<cUFilter> Filters
		{
			get
			{
				return _filters;
			}
			set
			{
				_filters = value;
			}
		}

		/// <summary>
		/// The clone is given the same Filters list and CodecQuality array references, so the clone
		/// and the original share them and a change to either list shows in both.
		/// </summary>
		public cUCodec Clone()
		{
			cUCodec codec = new cUCodec();
			codec.Name = Name;
			codec.Extension = Extension;
			codec.CodecQuality = CodecQuality;
			codec.Filters = Filters;
			return codec;
		}

		/// <summary>
		/// Takes name, extension and quality from the given codec but leaves this codec's Filters
		/// list as it was.
		/// </summary>
		public void Copy(cUCodec codec)
		{
			Name = codec.Name;
			Extension = codec.Extension;
			CodecQuality = codec.CodecQuality;
		}
	}
}
