/*
 * Declares the OLE32 values and the part of the COM IStorage interface needed to create and open
 * streams in structured storage. COM calls methods by vtable slot, so the declared methods must
 * stay first and in this order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MusicExtractor
{
	/// <summary>
	/// OLE32 の戻り値
	/// </summary>
	public enum HRESULT : int
	{
		S_OK = 0,
	}

	/// <summary>
	/// ストレージを開くモード
	/// </summary>
	[Flags]
	public enum STGM : int
	{
		STGM_SHARE_EXCLUSIVE = 0x00000010,
		STGM_SHARE_DENY_WRITE = 0x00000020,
		STGM_TRANSACTED = 0x00010000,
	}

	/// <summary>
	/// 構造化ストレージ（呼び出すメンバまで、vtable の順）
	/// </summary>
	[ComImport]
	[Guid("0000000b-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStorage
	{
		/// <summary>
		/// PreserveSig returns the HRESULT instead of throwing, so callers must compare the result
		/// with S_OK themselves.
		/// </summary>
		[PreserveSig]
		HRESULT CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, STGM grfMode, int reserved1, int reserved2, out IStream ppstm);

		[PreserveSig]
		HRESULT OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, STGM grfMode, int reserved2, out IStream ppstm);
	}
}
