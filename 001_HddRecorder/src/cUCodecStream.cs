/*
 * Exposes a MemoryStream as a COM IStream so codec settings can be passed as bytes. The
 * parameterless constructor starts empty for a writer, while the byte-array constructor preloads
 * data and rewinds it for a reader. ToArray returns the whole content regardless of position.
 * Commit, Revert and the region locks do nothing.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MusicExtractor
{
	/// <summary>
	/// コーデック設定をバイト配列で受け渡すストリーム
	/// </summary>
	class cUCodecStream : IStream
	{
		private MemoryStream m_stream;

		public cUCodecStream()
		{
			m_stream = new MemoryStream();
		}

		public cUCodecStream(byte[] data)
		{
			m_stream = new MemoryStream();
			m_stream.Write(data, 0, data.Length);
			// Rewinding lets the first Read start at the beginning of the supplied data.
			m_stream.Position = 0;
		}

		public byte[] ToArray()
		{
			return m_stream.ToArray();
		}

		public void Read(byte[] pv, int cb, IntPtr pcbRead)
		{
			int read = m_stream.Read(pv, 0, cb);
			if (pcbRead != IntPtr.Zero)
			{
				Marshal.WriteInt32(pcbRead, read);
			}
		}

		public void Write(byte[] pv, int cb, IntPtr pcbWritten)
		{
			m_stream.Write(pv, 0, cb);
			if (pcbWritten != IntPtr.Zero)
			{
				// Reports the full cb as written, since MemoryStream writes all bytes or throws.
				Marshal.WriteInt32(pcbWritten, cb);
			}
		}

		public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
		{
			// The COM seek origins 0, 1 and 2 map directly onto SeekOrigin Begin, Current and End.
			long position = m_stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
			if (plibNewPosition != IntPtr.Zero)
			{
				Marshal.WriteInt64(plibNewPosition, position);
			}
		}

		public void SetSize(long libNewSize)
		{
			m_stream.SetLength(libNewSize);
		}

		public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
		{
			// The buffer is limited to the bytes left, e.g. length 100, position 40 and cb 1000
			// gives 60 bytes.
			byte[] buffer = new byte[Math.Max(0, Math.Min(cb, m_stream.Length - m_stream.Position))];
			int read = m_stream.Read(buffer, 0, buffer.Length);
			pstm.Write(buffer, read, IntPtr.Zero);
			if (pcbRead != IntPtr.Zero)
			{
				Marshal.WriteInt64(pcbRead, read);
			}
			if (pcbWritten != IntPtr.Zero)
			{
				Marshal.WriteInt64(pcbWritten, read);
			}
		}

		public void Commit(int grfCommitFlags)
		{
		}

		public void Revert()
		{
		}

		public void LockRegion(long libOffset, long cb, int dwLockType)
		{
		}

		public void UnlockRegion(long libOffset, long cb, int dwLockType)
		{
		}

		public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
		{
			pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
			// 2 is STGTY_STREAM; only the type and size are filled in.
			pstatstg.type = 2;
			pstatstg.cbSize = m_stream.Length;
		}

		public void Clone(out IStream ppstm)
		{
			cUCodecStream clone = new cUCodecStream(ToArray());
			// The clone copies the bytes and the current position but then moves independently.
			clone.m_stream.Position = m_stream.Position;
			ppstm = clone;
		}
	}
}
