/*
 * Decides where recordings, their side files, codec profiles, saved musicline pages and the
 * BootTimer folder go, and picks file names that are not yet taken. Each side file is named by
 * appending an extension to the full recording path. The existence checks build their paths with
 * the same helpers, so both always agree.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MusicExtractor
{
	/// <summary>
	/// ファイルとフォルダの場所を決めるクラス
	/// </summary>
	internal static class cUPathUtility
	{
		private const string k_attributeExtension = ".atr";
		private const string k_aviExtension = ".avi";
		private const string k_codecFolder = "Codec";
		private const string k_musiclineFolder = "Musicline";
		private const string k_recordFolder = "MusicExtractor";
		private const string k_bootTimerFolder = "BootTimer";

		/// <summary>
		/// 録音ファイルの属性ファイルがあるか
		/// </summary>
		public static bool AttributeExist(string filePath)
		{
			// For example, for "a.wma" this checks whether "a.wma.atr" exists.
			return File.Exists(GetAttributeFilePath(filePath));
		}

		/// <summary>
		/// シークできない録音ファイルの代わりのAVIファイルがあるか
		/// </summary>
		public static bool InsteadExist(string filePath)
		{
			return File.Exists(GetAviFilePath(filePath));
		}

		/// <summary>
		/// コーデックプロファイル(.cdc)のフォルダ
		/// </summary>
		public static string CodecPath()
		{
			return Path.Combine(Application.StartupPath, k_codecFolder);
		}

		/// <summary>
		/// 録音のデフォルトフォルダを作って返す
		/// </summary>
		public static string CreateDefaultRecordPath()
		{
			string root = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
			// GetFolderPath gives an empty string when the system has no such folder, so the
			// documents folder is used instead. CreateDirectory does nothing when the folder
			// already exists.
			if (root == string.Empty)
			{
				root = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			string path = Path.Combine(root, k_recordFolder);
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// フォルダの中で重ならないファイル名を返す（名前の拡張子はあってもなくてもよい）
		/// </summary>
		public static string CreateUniqueFileName(string folder, string name, string extension)
		{
			// The extension is passed without its dot. Example: name "Song.WMA" with extension
			// "wma" is cut, ignoring case, to "Song". Then Song.wma, Song(1).wma, Song(2).wma and
			// so on are tried until one is missing in the folder. Only the file name is returned,
			// without the folder.
			string suffix = "." + extension;
			if (name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
			{
				name = name.Substring(0, name.Length - suffix.Length);
			}
			string fileName = name + suffix;
			for (int i = 1; File.Exists(Path.Combine(folder, fileName)); i++)
			{
				fileName = name + "(" + i.ToString() + ")" + suffix;
			}
			return fileName;
		}

		/// <summary>
		/// 録音ファイルの属性ファイルのパス
		/// </summary>
		public static string GetAttributeFilePath(string filePath)
		{
			return filePath + k_attributeExtension;
		}

		/// <summary>
		/// シークできない録音ファイルを編集するためのAVIファイルのパス
		/// </summary>
		public static string GetAviFilePath(string filePath)
		{
			return filePath + k_aviExtension;
		}

		/// <summary>
		/// BootTimerのフォルダ
		/// </summary>
		public static string GetBootTimerPath()
		{
			string programs = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			// An empty result means the folder is not known on this system.
			if (programs == string.Empty)
			{
				// Program Files のない環境ではユーザーのアプリケーションデータの下
				programs = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			}
			return Path.Combine(programs, k_bootTimerFolder);
		}

		/// <summary>
		/// 保存したmusiclineのページのフォルダ
		/// </summary>
		public static string MusiclinePath()
		{
			return Path.Combine(Application.StartupPath, k_musiclineFolder);
		}
	}
}
