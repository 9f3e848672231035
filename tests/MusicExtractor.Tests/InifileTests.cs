/*
 * Tests round-trip section and key values and signed byte arrays through LInifileWriter and
 * LInifileReader. They also check how cUPathUtility picks a file name that no existing file in a
 * folder uses.
 */
using System.IO;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// 設定ファイル（LInifileWriter / LInifileReader）とファイル名の決まり（cUPathUtility）
	/// </summary>
	public class InifileTests
	{
		[Fact]
		public void WriterAndReaderRoundTripShiftJisTextAndSignedBytes()
		{
			string path = Path.GetTempFileName();
			sbyte[] volumes = new sbyte[70];
			for (int i = 0; i < volumes.Length; i++)
			{
				// Values start at -128 and rise in steps of 3, so the 70 entries end at -128 + 69
				// * 3 = 79 and cover both negative and positive bytes.
				volumes[i] = (sbyte)(-128 + i * 3);
			}
			LInifileWriter writer = new LInifileWriter(path);
			writer.AddParam("Attribute", "MusicTitle", "ひるの歌謡曲＝テスト");
			// The same key in another case is added second. The read-back expects the first value,
			// looked up in yet another case, so keys match case-insensitively and the later add
			// does not replace the earlier one.
			writer.AddParam("Attribute", "musictitle", "上書きされない");
			writer.AddSBytes("volumedata", "volumearray", volumes);
			writer.AddBytes("volumedata", "empty", null);
			writer.Write();

			LInifileReader reader = new LInifileReader(path);
			Assert.True(reader.Read());
			Assert.Equal("ひるの歌謡曲＝テスト", reader.GetParam("attribute", "MUSICTITLE"));
			Assert.Equal(volumes, reader.GetSBytes("volumedata", "volumearray"));
			// A null array that was written, a missing key and a missing section all read back as
			// null.
			Assert.Null(reader.GetBytes("volumedata", "empty"));
			Assert.Null(reader.GetBytes("volumedata", "missing"));
			Assert.Null(reader.GetSBytes("volumedata", "missing"));
			Assert.Null(reader.GetParam("nosection", "musictitle"));
			File.Delete(path);
		}

		[Fact]
		public void UniqueFileNameAvoidsExistingFilesWithOrWithoutExtension()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			Assert.Equal("曲名1(歌手名1).avi", cUPathUtility.CreateUniqueFileName(folder, "曲名1(歌手名1).avi", "avi"));
			File.WriteAllText(Path.Combine(folder, "録音.avi"), "");
			// A name passed without an extension gets .avi added and then the (1) suffix. The next
			// call passes an upper-case .AVI and still gets (2).
			Assert.Equal("録音(1).avi", cUPathUtility.CreateUniqueFileName(folder, "録音", "avi"));
			File.WriteAllText(Path.Combine(folder, "録音(1).avi"), "");
			Assert.Equal("録音(2).avi", cUPathUtility.CreateUniqueFileName(folder, "録音.AVI", "avi"));
			Directory.Delete(folder, true);
		}
	}
}
