/*
 * Declares P/Invoke entry points in OLE32.DLL for opening a structured storage file and for
 * testing whether a file is one, each returning an HRESULT.
 */
using System.Runtime.InteropServices;

namespace MusicExtractor
{
	[ComVisible(false)]
	public class OLE32
	{
		[DllImport("OLE32.DLL")]
		public static extern HRESULT StgOpenStorage(
			[MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
			IStorage pstgPriority,
			STGM grfMode,
			[MarshalAs(UnmanagedType.LPArray)] string[] snbExclude,
			int reserved,
			out IStorage ppstgOpen);

		[DllImport("OLE32.DLL")]
		public static extern HRESULT StgIsStorageFile(
			[MarshalAs(UnmanagedType.LPWStr)] string pwcsName);
	}
}
