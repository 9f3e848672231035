/*
 * Loads a Shift_JIS INI file into a two-level dictionary, section to key to value, with section
 * and key names lower-cased so lookups ignore case. Read must run before any lookup, and calling
 * it again merges into the same dictionaries. The first value seen for a key is kept. GetBytes and
 * GetSBytes rebuild a hex string spread over numbered keys "name,0", "name,1" and so on, whose
 * count is stored under "name-size", and parse it two characters per byte.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace MusicExtractor
{
	internal class LInifileReader
	{
		/// <summary>
		/// Protected so subclasses can reach the path and the loaded data.
		/// </summary>
		protected string m_filePath = "";
		protected Dictionary<string,Dictionary<string,string>> m_hashSection = new Dictionary<string,Dictionary<string,string>>();

		#region コンストラクタ

		/// ----------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="filePath">INIファイルパス名を指定します</param>
		/// ----------------------------------------
		public LInifileReader(string filePath)
		{
			m_filePath = filePath;
		}

		#endregion

		#region Public メソッド

		/// ----------------------------------------
		/// <summary>
		/// INIファイルを読み込みます
		/// </summary>
		/// <returns>True=成功 False=失敗</returns>
		/// ----------------------------------------
		public virtual bool Read()
		{
			// Any exception while reading returns false; a missing file returns true with nothing
			// loaded.
			try
			{
				// ファイルが存在する場合
				if (File.Exists(m_filePath))
				{
					string section = "";	// セクション情報を格納

					// INIファイルを開く
					using (StreamReader sr = new StreamReader(m_filePath, Encoding.GetEncoding("Shift_JIS")))
					{
						string line = "";

						// ファイルの終わりまで読込みを行う
						while ((line = sr.ReadLine()) != null)
						{
							// 行の先頭の空白文字列を削除する
							line = line.TrimStart(new char[] { ' ', '\t' });

							// 行の先頭が"["の場合はセクション情報
							if (line.Length > 0 && line.Substring(0, 1) == "[")
							{
								// "[ Main ]  " becomes " Main ": trailing blanks go first, then
								// every leading '[' and trailing ']', but blanks inside the
								// brackets stay.
								line = line.TrimEnd(new char[] { ' ', '\t' });
								line = line.TrimStart(new char[] { '[' });
								line = line.TrimEnd(new char[] { ']' });

								// セクション情報を格納
								Dictionary<string, string> hashParam = new Dictionary<string,string>();
								// A repeated section header reuses the existing dictionary, so its
								// keys merge with the earlier ones.
								if (!m_hashSection.ContainsKey(line.ToLower()))
								{
									m_hashSection.Add(line.ToLower(), hashParam);
								}

								section = line.ToLower();
							}
							else
							{
								// セクションが指定されている場合はKeyとValue情報を取り出す
								if (section != "" && line.IndexOf('=') >= 0)
								{
									// KeyとValue情報で分かれているので"="の位置で分ける
									string key = line.Substring(0, line.IndexOf('=')).TrimEnd(new char[] { ' ', '\t' });
									// Value is everything after the first '=', untrimmed: "a =
									// b=c" gives key "a" and value " b=c"; lines before the first
									// section are ignored.
									string value = line.Substring(line.IndexOf('=') + 1);

									// セクション、Key、Valueの登録を行う
									AddParam(section, key, value);
								}
							}
						}
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// ----------------------------------------
		/// <summary>
		/// パラメータを取得します
		/// </summary>
		/// <param name="section">セクションを指定します</param>
		/// <param name="paramName">パラメータ名を指定します</param>
		/// <returns>セクションとパラメーター名に対応したパラメーター値</returns>
		/// ----------------------------------------
		public string GetParam(string section, string paramName)
		{
			// セクション名が存在する場合
			if (m_hashSection.ContainsKey(section.ToLower()) == true)
			{
				// A null section or parameter name throws here, since ToLower is called on it.
				Dictionary<string, string> hashParam = (Dictionary<string, string>)m_hashSection[section.ToLower()];

				// パラメータ情報が存在する場合は、その値を返す
				if (hashParam.ContainsKey(paramName.ToLower()) == true)
				{
					return (string)hashParam[paramName.ToLower()];
				}
			}

			// 見つからない場合はnullを返す
			return null;
		}

		/// ----------------------------------------
		/// <summary>
		/// パラメータを取得します
		/// </summary>
		/// <param name="section">セクションを指定します</param>
		/// <param name="paramName">パラメータ名を指定します</param>
		/// <returns>セクションとパラメーター名に対応したパラメーター値。<br/>
		/// 対応するパラメータ値が存在しない場合はnullを返す</returns>
		/// ----------------------------------------
		public byte[] GetBytes(string section,string paramName)
		{
			// A missing "-size" entry counts as 0 and returns null; a non-numeric one throws
			// FormatException.
			int size = int.Parse(GetParam(section, paramName + "-size") ?? "0");

			if (size > 0)
			{
				string[] strings = new string[size];

				for (int i = 0; i < size; i++)
				{
					// A missing chunk yields null, which string.Join treats as empty, so later
					// chunks shift left.
					strings[i] = GetParam(section, paramName + "," + i.ToString());
				}

				string hexstr = string.Join("", strings);
				// An odd trailing character is dropped: "0A1" gives len 1 and the single byte
				// 0x0A.
				int len = hexstr.Length / 2;

				byte[] ret = new byte[len];

				for (int i = 0; i < len; i++)
				{
					ret[i] = byte.Parse(hexstr.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
				}

				return ret;
			}

			return null;
		}

		/// ----------------------------------------
		/// <summary>
		/// パラメータを取得します
		/// </summary>
		/// <param name="section">セクションを指定します</param>
		/// <param name="paramName">パラメータ名を指定します</param>
		/// <returns>セクションとパラメーター名に対応したパラメーター値。<br/>
		/// 対応するパラメータ値が存在しない場合はnullを返す</returns>
		/// ----------------------------------------
		public sbyte[] GetSBytes(string section, string paramName)
		{
			int size = int.Parse(GetParam(section, paramName + "-size") ?? "0");

			if (size > 0)
			{
				string[] strings = new string[size];

				for (int i = 0; i < size; i++)
				{
					strings[i] = GetParam(section, paramName + "," + i.ToString());
				}

				string hexstr = string.Join("", strings);
				int len = hexstr.Length / 2;

				sbyte[] ret = new sbyte[len];

				for (int i = 0; i < len; i++)
				{
					// Hex is read as the bit pattern, so "7F" gives 127 and "FF" gives -1.
					ret[i] = sbyte.Parse(hexstr.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
				}

				return ret;
			}

			return null;
		}

		#endregion

		#region Protected メソッド

		/// ----------------------------------------
		/// <summary>
		/// パラメータ情報を格納します
		/// </summary>
		/// <param name="section">セクション名を指定します</param>
		/// <param name="paramName">パラメータ名を指定します</param>
		/// <param name="value">パラメータ値を指定します</param>
		/// ----------------------------------------
		protected void AddParam(string section, string paramName, string value)
		{
			// セクションが存在する場合は、既に登録済のパラメータ名が存在するかチェックし
			// 未登録の場合はパラメータ情報を登録して終了
			if (m_hashSection.ContainsKey(section) == true)
			{
				// The ContainsKey check uses the section as passed but the lookup uses it
				// lower-cased; Read always passes a lower-cased name.
				Dictionary<string, string> hashParam = (Dictionary<string, string>)m_hashSection[section.ToLower()];

				// A duplicate key is ignored, so the first value in the file wins.
				if (hashParam.ContainsKey(paramName.ToLower()) == true)
				{
					return;
				}
				else
				{
					hashParam.Add(paramName.ToLower(), value);
					return;
				}
			}

			// 無い場合はセクション登録に続いて、パラメータ登録を行う
			Dictionary<string, string> hashSectionDic = new Dictionary<string, string>();
			hashSectionDic.Add(paramName.ToLower(), value);

			// Stored under the section name exactly as passed, without lower-casing.
			m_hashSection.Add(section, hashSectionDic);
		}

		#endregion
	}
}
