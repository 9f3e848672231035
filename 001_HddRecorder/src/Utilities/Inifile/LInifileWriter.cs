/*
 * Collects INI parameters in memory and writes them to a Shift_JIS text file. AddParam is where
 * every value is stored. It keeps a lookup per section keyed by the lowercased name, which drops
 * repeat names, and a parallel list of ready-made "name=value" lines in call order. AddBytes and
 * AddSBytes split an array into hex-string parameters through AddParam. Write only emits what the
 * two dictionaries hold and replaces the file each time, so it belongs after all additions.
 */
namespace MusicExtractor
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.IO;

	/// <summary>
	/// キーと順序を持つsetting.iniのwrite専用クラス
	/// </summary>
	class LInifileWriter
	{
		#region Global Variables

		protected string m_filePath = "";

		/// <summary>
		/// セクション単位
		/// </summary>
		protected Dictionary<string, Dictionary<string, string>> m_hashSection = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>
		/// パラメータ順
		/// </summary>
		protected Dictionary<string, List<string>> m_hashOrder = new Dictionary<string, List<string>>();

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="filePath">File path</param>
		public LInifileWriter(string filePath)
		{
			this.m_filePath = filePath;	// ファイルパス
		}

		#region Virtual Function

		/// <summary>
		/// ファイル出力
		/// </summary>
		public virtual void Write()
		{
			// 出力元
			using (StreamWriter sw = new StreamWriter(m_filePath, false, Encoding.GetEncoding("Shift_JIS")))
			{
				// AddParam always adds a section to both dictionaries together, which lets the
				// indexer below find each section's line list.
				foreach (string section in m_hashSection.Keys)
				{
					// セクション書き込み
					sw.WriteLine("[" + section + "]");
					// パラメータ書き込み
					List<string> itemOrder = m_hashOrder[section];
					foreach (string s in itemOrder)
					{
						// Lines keep the caller's spelling of the name, even though duplicates
						// were detected on the lowercased form.
						sw.WriteLine(s);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Param追加
		/// </summary>
		/// <param name="section">Section</param>
		/// <param name="paramName">Param名</param>
		/// <param name="value">Param値</param>
		public void AddParam(string section, string paramName, string value)
		{
			// 対象セクションがないなら新規作成
			if (m_hashSection.ContainsKey(section))
			{
				// 現在のセクション
				Dictionary<string, string> param = m_hashSection[section];
				// 大文字小文字は区別しない
				if (param.ContainsKey(paramName.ToLower()))
				{
					// 追加済み
					return;
				}
				// すでにセクションが登録されている
				param.Add(paramName.ToLower(), value);

				// 順序保存
				List<string> arpOrder = m_hashOrder[section];
				arpOrder.Add(paramName + "=" + value);
			}
			else
			{
				// 新規セクション登録
				Dictionary<string, string> param = new Dictionary<string, string>();
				param.Add(paramName.ToLower(), value);
				m_hashSection.Add(section, param);

				// 順序保存
				List<string> arpOrder = new List<string>();
				arpOrder.Add(paramName + "=" + value);
				m_hashOrder.Add(section, arpOrder);
			}
		}

		/// <summary>
		/// Param BYTES追加
		/// </summary>
		/// <param name="section">Section</param>
		/// <param name="paramName">Param名</param>
		/// <param name="value">Param値</param>
		public void AddBytes(string section, string paramName, byte[] value)
		{
			// A null array stores only a size of 0 and no chunk keys.
			if (value != null)
			{
				// size書き込み
				int rangeNum = (value.Length - 1) / 32 + 1;
				// rangeNum is the chunk count rounded up: 70 bytes gives 69 / 32 + 1 = 3. An empty
				// array gives 0 + 1 = 1 here, while no chunk keys follow.
				AddParam(section, paramName + "-size", rangeNum.ToString());

				// 32個単位
				int count32 = value.Length / 32;
				// For 70 bytes, count32 = 2 gives full chunks name,0 and name,1 with 64 hex
				// characters each, and odd = 6 leaves name,2 with 12 characters.
				int odd = value.Length % 32;
				// v runs across both loops, so the remainder loop starts where the full chunks
				// stopped.
				int v = 0;
				for (int i = 0; i < count32; i++)
				{
					string s = "";
					for (int j = 0; j < 32; j++)
					{
						// Each byte becomes two lowercase hex digits, with no separators.
						s += value[v].ToString("x2");
						v++;
					}
					// AddParam ignores a name already present in the section, so a second call
					// with the same paramName keeps the first array's chunks.
					AddParam(section, paramName + "," + i.ToString(), s);
				}

				// 端数
				if (odd > 0)
				{
					string s = "";
					for (int j = 0; j < odd; j++)
					{
						s += value[v].ToString("x2");
						v++;
					}
					AddParam(section, paramName + "," + (count32).ToString(), s);
				}
			}
			else
			{
				AddParam(section, paramName + "-size", "0");
			}
		}

		/// <summary>
		/// Param SBYTES追加
		/// </summary>
		/// <param name="section">Section</param>
		/// <param name="paramName">Param名</param>
		/// <param name="value">Param値</param>
		public void AddSBytes(string section, string paramName, sbyte[] value)
		{
			if (value != null)
			{
				// size書き込み
				int rangeNum = (value.Length - 1) / 32 + 1;
				AddParam(section, paramName + "-size", rangeNum.ToString());

				// 32個単位
				int count32 = value.Length / 32;
				int odd = value.Length % 32;
				int v = 0;
				for (int i = 0; i < count32; i++)
				{
					string s = "";
					for (int j = 0; j < 32; j++)
					{
						// Same layout as AddBytes; a negative sbyte formats as its
						// two's-complement byte, so -1 becomes ff.
						s += value[v].ToString("x2");
						v++;
					}
					AddParam(section, paramName + "," + i.ToString(), s);
				}

				// 端数
				if (odd > 0)
				{
					string s = "";
					for (int j = 0; j < odd; j++)
					{
						s += value[v].ToString("x2");
						v++;
					}
					AddParam(section, paramName + "," + (count32).ToString(), s);
				}
			}
			else
			{
				AddParam(section, paramName + "-size", "0");
			}
		}
	}
}
