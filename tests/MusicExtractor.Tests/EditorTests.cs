/*
 * Drives the editing work of cUMusicManipulator end to end on WAV files generated at 8000 samples
 * per second. It covers analysis into one volume value per tenth of a second, finding items by
 * threshold and span, saving and reopening the attribute file, and cutting AVI files with
 * normalizing and fading. It also covers playback, syncing a saved list to another recording, and
 * the volume map control. Positions are tenths of a second throughout, so the standard 16 s
 * recording gives 160 values, with tones over 20..70 and 100..140. Extracted files are checked by
 * reading RIFF chunks back through WaveFiles.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// 編集の仕事（解析、項目の抽出、切り出し、再生）を cUMusicManipulator から
	/// </summary>
	public class EditorTests
	{
		/// <summary>
		/// Samples per second of every generated recording; one index of 0.1 s is 800 sample
		/// frames.
		/// </summary>
		private const int k_rate = 8000;

		/// <summary>2秒無音、5秒の音(-6dB)、3秒無音、4秒の音(-12dB)、2秒無音</summary>
		private static string Recording(string folder)
		{
			return WaveFiles.Tone(Path.Combine(folder, "rec.wav"), k_rate, 2, 2, 0, 5, 0.5, 3, 0, 4, 0.25, 2, 0);
		}

		/// <summary>
		/// Analyses with threshold -45 and fails the test at once if StartAnalysis reports failure,
		/// so later steps can rely on PeakData being filled.
		/// </summary>
		private static cUMusicManipulator Analyse(string path)
		{
			cUMusicManipulator manipulator = new cUMusicManipulator(path);
			Assert.True(manipulator.StartAnalysis(-45, true));
			return manipulator;
		}

		[Fact]
		public void AnalysisGivesTheVolumeOfEveryTenthOfASecond()
		{
			string path = Recording(WaveFiles.NewFolder());
			cUMusicManipulator manipulator = Analyse(path);
			int[] peaks = manipulator.PeakData;
			// Index 10 lies 1 s into the leading silence and gives the floor value -128. Index 40
			// lies in the half-amplitude tone and reads -5, and index 120 lies in the
			// quarter-amplitude tone and reads -11.
			Assert.Equal(160, peaks.Length);
			Assert.Equal(-128, peaks[10]);
			Assert.Equal(-5, peaks[40]);
			Assert.Equal(-11, peaks[120]);
			Assert.Equal(-128, manipulator.CreateNoiseFloorValue());
			Assert.Equal(2, manipulator.Channels);
			Assert.Equal(k_rate, manipulator.SamplesPerSec);
			manipulator.Dispose();
		}
	
		[Fact]
		public void ItemsAreFoundByThresholdAndSpan()
		{
			cUMusicManipulator manipulator = Analyse(Recording(WaveFiles.NewFolder()));
			manipulator.ExtractItems(-45, 3);
			// With threshold -45 and span 3, the two tones become items 19..70 and 99..140. Each
			// start is one index before its tone begins at 2 s or 10 s, and each stop is where the
			// tone ends.
			Assert.Equal(new[] { 19, 99 }, manipulator.ExtractList.Select(i => i.StartTime));
			Assert.Equal(new[] { 70, 140 }, manipulator.ExtractList.Select(i => i.StopTime));

			// 終わりを録音の終わりまで伸ばした項目の先頭を前へ探しても、データの外は読まない
			manipulator.SetTergetFromExtract(1);
			manipulator.SetStopTime(manipulator.PeakData.Length);
			manipulator.StartPeakSearchForword(-45);
			Assert.Equal(99, manipulator.ExtractList[1].StartTime);

			// With span 5 instead of 3, only one item starting at 19 remains, so the 3 s of
			// silence between the tones no longer splits them.
			manipulator.ExtractItems(-45, 5);
			Assert.Equal(new[] { 19 }, manipulator.ExtractList.Select(i => i.StartTime));
			manipulator.Dispose();

			// 音が切れずに終わる録音の最後の曲は終わりまで
			string endless = WaveFiles.Tone(Path.Combine(WaveFiles.NewFolder(), "endless.wav"), k_rate, 1, 2, 0, 5, 0.5);
			// This recording ends inside the tone at 7 s, which is 70 indexes, so the last item
			// stops at 69, the last index.
			manipulator = Analyse(endless);
			manipulator.ExtractItems(-45, 3);
			Assert.Equal(19, manipulator.ExtractList.Single().StartTime);
			Assert.Equal(69, manipulator.ExtractList.Single().StopTime);
			manipulator.Dispose();
		}

		[Fact]
		public void AttributeFileIsReadOnReopenWithoutAnalysis()
		{
			string path = Recording(WaveFiles.NewFolder());
			cUMusicManipulator manipulator = Analyse(path);
			// Two items are found and item 0 goes to the adopt list, so after reopening one item
			// is expected in each list.
			manipulator.ExtractItems(-45, 3);
			manipulator.SetTergetFromExtract(0);
			manipulator.SetMusicTitle("ひるの歌");
			manipulator.MoveToAdoptList(false);
			manipulator.WriteAttribute();
			int[] peaks = manipulator.PeakData;
			manipulator.Dispose();

			// There is no StartAnalysis here, so peaks, title and stop time must all come from the
			// attribute file written above.
			cUMusicManipulator reopened = new cUMusicManipulator(path);
			Assert.Equal(peaks, reopened.PeakData);
			Assert.Equal("ひるの歌", reopened.AdoptList[0].MusicTitle);
			Assert.Equal(70, reopened.AdoptList[0].StopTime);
			Assert.Single(reopened.ExtractList);
			reopened.Dispose();
		}

		/// <summary>
		/// Sets the fade of adopted item 0 and extracts into folder with the PCM AVI codec. It
		/// returns the 16-bit samples of the first file's 00wb chunk, which in AVI holds the audio
		/// of stream 0 inside the movi list.
		/// </summary>
		private static short[] Extract(cUMusicManipulator manipulator, string folder, bool normalize, cUEditItem.Fade fade)
		{
			string codec = Properties.Resources.cUSoundGraph_PCMAVIFileName;
			Directory.CreateDirectory(folder);
			manipulator.AdoptList[0].FadeType = fade;
			Assert.True(manipulator.ExtractMusic(folder, codec, normalize, true, 1, 1));
			string file = Path.Combine(folder, manipulator.CreateExtractFilePath(codec)[0]);
			return WaveFiles.Samples(WaveFiles.Chunk(file, "00wb", "movi"));
		}

		[Fact]
		public void ExtractionWritesTheAdoptedRangeNormalizedAndFaded()
		{
			string folder = WaveFiles.NewFolder();
			string path = Recording(folder);
			short[] source = WaveFiles.Samples(WaveFiles.Chunk(path, "data"));
			cUMusicManipulator manipulator = Analyse(path);
			manipulator.ExtractItems(-45, 3);
			manipulator.SetTergetFromExtract(0);
			manipulator.MoveToAdoptList(false);

			manipulator.AdoptList[0].MusicTitle = "ひるの歌";
			manipulator.AdoptList[0].VocalName = "歌手";
			short[] plain = Extract(manipulator, Path.Combine(folder, "plain"), false, cUEditItem.Fade.None);
			// The file name is built as title(vocal).avi. The same two strings are written as the
			// INAM and IART chunks of the INFO list, in code page 932 with a terminating NUL.
			string extracted = Path.Combine(folder, "plain", "ひるの歌(歌手).avi");
			Assert.Equal("ひるの歌\0", System.Text.Encoding.GetEncoding(932).GetString(WaveFiles.Chunk(extracted, "INAM", "INFO")));
			Assert.Equal(System.Text.Encoding.GetEncoding(932).GetBytes("歌手\0"), WaveFiles.Chunk(extracted, "IART", "INFO"));
			// Item 0 starts at index 19, i.e. 1.9 s, so 19 * 8000 / 10 * 2 = 30400 values are
			// skipped, the 2 matching the two channels reported. Its 51 indexes (19..70) give 51 *
			// 1600 = 81600 values.
			int first = 19 * k_rate / 10 * 2;
			Assert.Equal(51 * k_rate / 10 * 2, plain.Length);
			Assert.Equal(source.Skip(first).Take(plain.Length), plain);

			short[] normalized = Extract(manipulator, Path.Combine(folder, "normalized"), true, cUEditItem.Fade.None);
			// The loudest part reads -5 dB, so normalizing multiplies by 10^(5/20), about 1.778.
			// Sample 10001 and the maximum must both match the scaled source within rounding.
			double gain = 1 / Math.Pow(10, -5 / 20.0);
			Assert.Equal(Math.Round(source[first + 10001] * gain), normalized[10001], 0);
			Assert.InRange(normalized.Max() - source.Skip(first).Take(plain.Length).Max() * gain, -1, 1);

			// 終わりが録音の終わりの項目も曲ごとに正規化できる
			manipulator.AdoptList[0].StopTime = manipulator.PeakData.Length;
			// Indexes 19..160 are 141 tenths, giving 141 * 1600 = 225600 values. StopTime is then
			// set back to 70 for the fade case.
			Assert.Equal(141 * k_rate / 10 * 2, Extract(manipulator, Path.Combine(folder, "toend"), true, cUEditItem.Fade.None).Length);
			manipulator.AdoptList[0].StopTime = 70;

			short[] faded = Extract(manipulator, Path.Combine(folder, "faded"), false, cUEditItem.Fade.InOut);
			int middle = faded.Length / 2;
			// With fading in and out, the first value is 0 and value 8000 is half the source. The
			// middle value is untouched and the last value is within 1 of 0.
			Assert.Equal(0, faded[0]);
			Assert.InRange(faded[8000] - source[first + 8000] * 0.5, -1, 1);
			Assert.Equal(source[first + middle], faded[middle]);
			Assert.InRange(Math.Abs((int)faded[faded.Length - 1]), 0, 1);
			manipulator.Dispose();
		}

		[Fact]
		public void EmptyRangeExtractsAnEmptyFile()
		{
			string folder = WaveFiles.NewFolder();
			cUMusicManipulator manipulator = Analyse(Recording(folder));
			// The item assigned at index 30 gets stop 30, and its extracted file must still be
			// readable but hold no samples.
			manipulator.AddAssignItem(30);
			manipulator.SetStopTime(30);
			manipulator.MoveToAdoptList(false);
			Assert.Empty(Extract(manipulator, Path.Combine(folder, "empty"), false, cUEditItem.Fade.None));
			manipulator.Dispose();
		}

		[Fact]
		public void PlayerStopsAtTheEndOfTheRangeAndReportsTheTime()
		{
			cUMusicManipulator manipulator = Analyse(Recording(WaveFiles.NewFolder()));
			manipulator.CreatePlayer();
			manipulator.ExtractItems(-45, 3);
			manipulator.SetTergetFromExtract(0);
			double last = 0;
			bool stopped = false;
			// Playback starts from item 0, which begins at 1.9 s, so the last reported sample time
			// is expected between 1.9 and 2.95.
			manipulator.TimeStamp += (s, e) => last = e.SampleTime;
			manipulator.PlayStop += (s, e) => stopped = true;
			DateTime begin = DateTime.Now;
			manipulator.PlayStartPosition(1);
			// Application.DoEvents pumps the message queue while the flag is polled, giving up
			// after 5 s so a missing PlayStop fails the assert instead of hanging.
			while (!stopped && DateTime.Now - begin < TimeSpan.FromSeconds(5))
			{
				Application.DoEvents();
			}
			Assert.True(stopped);
			Assert.InRange((DateTime.Now - begin).TotalSeconds, 0.9, 2.5);
			Assert.InRange(last, 1.9, 2.95);
			manipulator.Dispose();
		}

		[Fact]
		public void VolumeMapMarkerAndDragStayInsideTheData()
		{
			uCVolumeMap map = new uCVolumeMap();
			map.Size = new System.Drawing.Size(800, 200);
			MethodInfo paint = typeof(uCVolumeMap).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance);
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(800, 200))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
			{
				// データの前のマーカー
				map.Marker = 5;
				// Painting with marker 5 while no data is set must not throw.
				paint.Invoke(map, new object[] { new PaintEventArgs(g, map.ClientRectangle) });

				// 右の枠の遥か先までのドラッグ
				map.SetData(Enumerable.Repeat(-20, 1000).ToArray());
				// A drag far past the right edge is limited so the shown window ends 100 indexes
				// past the 1000 values; the paint that follows uses that scroll.
				map.SetDragForScroll(5000);
				Assert.Equal(1000 + 100, map.GetIndexStart() + map.GetIndexWidth());
				paint.Invoke(map, new object[] { new PaintEventArgs(g, map.ClientRectangle) });
			}
			map.Dispose();
		}

		[Fact]
		public void FilesThatAreNotAudioCannotBeAnalysed()
		{
			string path = Path.Combine(WaveFiles.NewFolder(), "text.wav");
			File.WriteAllText(path, "not a recording");
			// A text file named .wav cannot be seeked and has duration 0, and analysing it throws
			// rather than returning false.
			Assert.False(cUSoundGraph.CanMediaSeek(path));
			Assert.Equal(0, cUSoundGraph.GetDurationAsIndex(path));
			Assert.ThrowsAny<Exception>(() => new cUMusicManipulator(path).StartAnalysis(-45, true));
		}
	
		[Fact]
		public void SeekDurationAndConnectedFilesAreRead()
		{
			string folder = WaveFiles.NewFolder();
			string path = Recording(folder);
			Assert.True(cUSoundGraph.CanMediaSeek(path));
			Assert.Equal(160, cUSoundGraph.GetDurationAsIndex(path));
			// Files named path.000 and path.001, of 3 s and 2 s, are expected in ConnectIndex as
			// 30 and 30 + 20 = 50.
			WaveFiles.Tone(path + ".000", k_rate, 1, 3, 0.5);
			WaveFiles.Tone(path + ".001", k_rate, 2, 2, 0.5);
			cUMusicManipulator manipulator = Analyse(path);
			Assert.Equal(new[] { 30, 50 }, manipulator.ConnectIndex);
			manipulator.Dispose();
		}

		[Fact]
		public void NonSeekablePathWritesTheWholeRecordingAsEditableAvi()
		{
			string folder = WaveFiles.NewFolder();
			string path = Recording(folder);
			string avi = cUPathUtility.GetAviFilePath(path);
			cUCodec codec = cUSoundGraph.CreateDetectableCodecList()[Properties.Resources.cUSoundGraph_PCMAVIFileName];
			using (cUSoundAnalysis analysis = new cUSoundAnalysis(path, codec))
			{
				// StartwithFile sends the output to the AVI path, and ExecuteDB still gives -5 at
				// index 40, the same as the manipulator's analysis.
				analysis.StartwithFile(avi);
				Assert.Equal(-5, analysis.ExecuteDB()[40]);
			}
			Assert.True(cUPathUtility.InsteadExist(path));
			Assert.True(cUSoundGraph.CanMediaSeek(avi));
			// The AVI's 00wb audio must equal the WAV's data chunk byte for byte.
			Assert.Equal(WaveFiles.Chunk(path, "data"), WaveFiles.Chunk(avi, "00wb", "movi"));
		}

		[Fact]
		public void CombiningAnEditedItemRemovesOnlyTheItemsItCovers()
		{
			cUMusicManipulator manipulator = Analyse(Recording(WaveFiles.NewFolder()));
			manipulator.ExtractItems(-45, 3);
			manipulator.SetTergetFromExtract(0);
			// Item 0 (19..70) overlaps nothing at first. Stretched to 150 it covers item 1
			// (99..140), and combining leaves the single item 19..150.
			Assert.False(manipulator.IsOverlapTargetItem());

			manipulator.SetStopTime(150);
			Assert.True(manipulator.IsOverlapTargetItem());
			manipulator.CombineOverlapItems();
			cUEditItem combined = manipulator.ExtractList.Single();
			Assert.Equal(19, combined.StartTime);
			Assert.Equal(150, combined.StopTime);
			manipulator.Dispose();
		}

		[Fact]
		public void AutoSyncMovesTheListToTheLaterRecordingOnce()
		{
			string folder = WaveFiles.NewFolder();
			cUMusicManipulator first = Analyse(Recording(folder));
			first.ExtractItems(-45, 3);
			first.SetTergetFromExtract(0);
			first.MoveToAdoptList(false);
			string list = Path.Combine(folder, "rec.lst");
			first.WriteListFile(list);
			first.Dispose();

			// 頭の無音が3秒長い同じ録音
			string later = WaveFiles.Tone(Path.Combine(folder, "later.wav"), k_rate, 2, 5, 0, 5, 0.5, 3, 0, 4, 0.25, 2, 0);
			cUMusicManipulator second = Analyse(later);
			second.ReadListFile(list);
			second.AutoSyncronise(-45);
			// The first tone now starts at 5 s instead of 2 s, so the adopted item moves from 19
			// to 49. A second AutoSyncronise leaves it at 49.
			Assert.Equal(49, second.AdoptList[0].StartTime);
			second.AutoSyncronise(-45);
			Assert.Equal(49, second.AdoptList[0].StartTime);

			// 終わりが録音の外へ出る同期は録音の終わりで止まる
			second.ManualSyncronise(150);
			Assert.Equal(150, second.AdoptList[0].StartTime);
			Assert.Equal(second.PeakData.Length - 1, second.AdoptList[0].StopTime);
			second.Dispose();
		}
	}
}
