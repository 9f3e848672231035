/*
 * Reads list files with LInifileReader, adding nothing but the constructor.
 */
namespace MusicExtractor
{
	/// <summary>
	/// リストファイル(.lst)の読み込みクラス
	/// </summary>
	internal class cUListfileReader : LInifileReader
	{
		public cUListfileReader(string filePath)
			: base(filePath)
		{
		}
	}
}
