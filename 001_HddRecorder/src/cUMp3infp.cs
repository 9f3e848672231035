/*
 * Writes a song title and singer name into a media file's tags by loading mp3infp.dll at runtime
 * and calling its exports through delegates. The cUMp3infp constructor does all the work. It opens
 * the DLL through cUUnmanagedDll, binds six exports, loads the file, sets ID3v2 save options,
 * writes title and artist fields chosen by the file type the DLL reports, and saves. The calls run
 * in the order Load, SetConf, GetType, SetValue, Save. Every delegate points into the module held
 * by cUUnmanagedDll, so they are only called inside the using block, before Dispose frees the
 * library.
 */
#region using

using System;
using System.Runtime.InteropServices;

#endregion
namespace MusicExtractor
{
	/// <summary>
	/// mp3infp.dll を使って曲名と歌手をタグに書き込むクラス
	/// </summary>
	///
	 //以下クラスでエラー処理は省略しています。

	public class cUMp3infp
	{
		#region Constructors

		//ファイルの種類
		const int MP3INFP_FILE_UNKNOWN = 0;
		/// <summary>
		/// These are the file type codes compared against the result of mp3infp_GetType. Code 6 has
		/// no constant, so it falls to the default branch.
		/// </summary>
		const int MP3INFP_FILE_MP3 = 1;
		const int MP3INFP_FILE_WAV = 2;
		const int MP3INFP_FILE_AVI = 3;
		const int MP3INFP_FILE_VQF = 4;
		const int MP3INFP_FILE_WMA = 5;
		const int MP3INFP_FILE_OGG = 7;
		const int MP3INFP_FILE_APE = 8;
		const int MP3INFP_FILE_MP4 = 9;

		/// <summary>
		/// These are bit flags OR-ed together in the result of mp3infp_mp3_GetTagType. For example,
		/// 0x0003 means both ID3v1 and ID3v2 are present.
		/// </summary>
		const int MP3INFP_HAS_MP3_ID3V1 = 0x0001;
		const int MP3INFP_HAS_MP3_ID3V2 = 0x0002;
		const int MP3INFP_HAS_MP3_RIFFSIF = 0x0004;
		const int MP3INFP_HAS_MP3_ID3V1_0 = 0x0008;
		const int MP3INFP_HAS_MP3_ID3V1_1 = 0x0010;
		const int MP3INFP_HAS_MP3_ID3V2_2 = 0x0020;
		const int MP3INFP_HAS_MP3_ID3V2_3 = 0x0040;
		const int MP3INFP_HAS_MP3_ID3V2_4 = 0x0080;
		const int MP3INFP_HAS_MP3_APEV1 = 0x0100;
		const int MP3INFP_HAS_MP3_APEV2 = 0x0200;

		public cUMp3infp(string filePath, string musicTitle, string vocalName)
		{
			// unmanagedコードはそのまま書くとハンドル操作が発生するので、usingに。
			// unmanagedなメモリ領域を使うクラスは、IDisposableを実装して正常に開放することを推奨。
			using (cUUnmanagedDll unmanagedDll = new cUUnmanagedDll("mp3infp.dll")) {

				//そのモジュールハンドルが有効であることの確認
				if (false == unmanagedDll.ModuleHandle.Equals(System.IntPtr.Zero)) {

					//ここから呼出し処理となります。

					//mp3infp_Load のポインタを取得します。
					mp3infp_LoadDelegate mp3infp_Load = unmanagedDll.GetProcDelegate<mp3infp_LoadDelegate>("mp3infp_Load");
					// Each export is bound by name to a delegate of the matching signature.
					mp3infp_GetTypeDelegate mp3infp_GetType = unmanagedDll.GetProcDelegate<mp3infp_GetTypeDelegate>("mp3infp_GetType");
					mp3infp_mp3_GetTagTypeDelegate mp3infp_mp3_GetTagType = unmanagedDll.GetProcDelegate<mp3infp_mp3_GetTagTypeDelegate>("mp3infp_mp3_GetTagType");
					mp3infp_SetConfDelegate mp3infp_SetConf = unmanagedDll.GetProcDelegate<mp3infp_SetConfDelegate>("mp3infp_SetConf");
					mp3infp_SetValueDelegate mp3infp_SetValue = unmanagedDll.GetProcDelegate<mp3infp_SetValueDelegate>("mp3infp_SetValue");
					mp3infp_SaveDelegate mp3infp_Save = unmanagedDll.GetProcDelegate<mp3infp_SaveDelegate>("mp3infp_Save");

					//mp3infp_Load(HWND hWnd,char *szFileName)
					mp3infp_Load(System.IntPtr.Zero, filePath);

					// 2.4に強制してみる
					mp3infp_SetConf("mp3_SaveID3v2Version", "2.4");
					// 非同期タグ
					mp3infp_SetConf("mp3_ID3v2Unsync", "1");
					// Unicodeエンコーディング
					mp3infp_SetConf("mp3_ID3v2Unicode", "0");

					//ファイルタイプを取得するため
					int iTag = 0;

					// Field names differ per container, so the file type picks which keys receive
					// the title and artist.
					switch (mp3infp_GetType()) {
						case MP3INFP_FILE_MP3:
							iTag = mp3infp_mp3_GetTagType();
							// The checks are independent, so an MP3 with several tag kinds gets
							// each one updated. For example, iTag 0x0042 gives 0x0042 & 0x0002 =
							// 2, which is nonzero, so the v2 fields are written.
							if (false == ((iTag & MP3INFP_HAS_MP3_ID3V2) == 0)) {	//ID3V2有り
								mp3infp_SetValue("INAM_v2", musicTitle);	// 曲名
								mp3infp_SetValue("IART_v2", vocalName);  // 歌手
							}
							if (false == ((iTag & MP3INFP_HAS_MP3_RIFFSIF) == 0)) {	//RIFFSIF有り
								mp3infp_SetValue("INAM_rmp", musicTitle);	// 曲名
								mp3infp_SetValue("IART_rmp", vocalName);  // 歌手
							}
							if (false == ((iTag & MP3INFP_HAS_MP3_ID3V1) == 0)) {	//ID3V1有り
								mp3infp_SetValue("INAM_v1", musicTitle);	// 曲名
								mp3infp_SetValue("IART_v1", vocalName);  // 歌手
							}
							// This branch runs when either APE bit is set. For example, 0x0200
							// makes the APEv2 test nonzero, so the whole condition is true.
							if (false == (((iTag & MP3INFP_HAS_MP3_APEV1) == 0) && ((iTag & MP3INFP_HAS_MP3_APEV2) == 0))) {	//APEv1,APEv2どれか有り
								mp3infp_SetValue("INAM_APE", musicTitle);	// 曲名
								mp3infp_SetValue("IART_APE", vocalName);  // 歌手
							}
							break;
						case MP3INFP_FILE_WAV:
						case MP3INFP_FILE_AVI:
							// For WAV and AVI, ISBJ is set to an empty string before the name and
							// artist are written.
							mp3infp_SetValue("ISBJ", "");
							mp3infp_SetValue("INAM", musicTitle);  // 曲名
							mp3infp_SetValue("IART", vocalName);  // 歌手
							break;
						case MP3INFP_FILE_VQF:
						case MP3INFP_FILE_WMA:
						case MP3INFP_FILE_OGG:
						case MP3INFP_FILE_APE:
						case MP3INFP_FILE_MP4:
							mp3infp_SetValue("INAM", musicTitle);  // 曲名
							mp3infp_SetValue("IART", vocalName);  // 歌手
							break;
						// Unknown or unlisted types write no fields, but Save below still runs.
						case MP3INFP_FILE_UNKNOWN:
						default:
							//失敗
							break;
					}

					// This saves to the same path that was loaded, whether or not any value was
					// set.
					mp3infp_Save(filePath); //保存
				}
			}
		}

		#region unmanaged method define

		#region callback define
		/// <summary>
		/// These signatures mirror the native exports. With default marshalling, the strings pass
		/// as ANSI char*.
		/// </summary>
		private delegate int mp3infp_GetTypeDelegate();
		private delegate int mp3infp_LoadDelegate(IntPtr hWnd, string szFileName);
		private delegate int mp3infp_SaveDelegate(string szFileName);
		private delegate int mp3infp_SetConfDelegate(string tag, string value);
		private delegate int mp3infp_SetValueDelegate(string szValueName, string buf);
		private delegate int mp3infp_mp3_GetTagTypeDelegate();
		#endregion

		#endregion

		#endregion

	}

	/// <summary>
	/// Unmanaged Dll(*.dll)を扱うクラス
	/// 直接使うよりも、安全にDLLを操作できる。
	/// </summary>
	class cUUnmanagedDll : IDisposable
	{
		#region structure

		#region unmanaged
		/// <summary>
		/// These are the Win32 loader functions used to load the DLL, resolve its exports and
		/// release it.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "LoadLibrary")]
		private static extern IntPtr LoadLibrary(string lpFileName);

		[DllImport("kernel32", EntryPoint = "GetProcAddress")]
		private static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

		[DllImport("kernel32", EntryPoint = "FreeLibrary")]
		private static extern bool FreeLibrary(IntPtr hModule);
		#endregion

		#endregion

		#region variables

		//ハンドル保持用
		private IntPtr moduleHandle;
		#endregion

		#region methods

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="lpFileName">ファイルフルパス</param>
		public cUUnmanagedDll(string lpFileName)
		{
			// LoadLibrary returns IntPtr.Zero on failure, which is why callers test ModuleHandle
			// before resolving exports.
			this.moduleHandle = LoadLibrary(lpFileName);
		}

		public IntPtr ModuleHandle
		{
			get {
				return this.moduleHandle;
			}
		}

		public T GetProcDelegate<T>(string method) where T : class {

			// The export is looked up by name in the loaded module. T must be a delegate type
			// matching that export.
			IntPtr ip = GetProcAddress(this.moduleHandle, method);

			T ret = Marshal.GetDelegateForFunctionPointer(ip, typeof(T)) as T;

			return ret;
		}

		/// <summary>
		/// DLL開放処理
		/// </summary>
		public void Dispose() {
			// This unloads the module. Any delegate obtained earlier from GetProcDelegate must not
			// be called afterwards.
			FreeLibrary(this.moduleHandle);
		}

		#endregion
	}
}
