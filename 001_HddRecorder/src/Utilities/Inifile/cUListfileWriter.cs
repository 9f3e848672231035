/*
 * Adds nothing to LInifileWriter; the path goes straight to its constructor.
 */
namespace MusicExtractor
{
	/// <summary>
	/// リストファイル(.lst)の書き込みクラス
	/// </summary>
	class cUListfileWriter : LInifileWriter
	{
		public cUListfileWriter(string filePath)
			: base(filePath)
		{
		}
	}
}
