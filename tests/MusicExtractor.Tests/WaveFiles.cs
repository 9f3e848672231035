/*
 * Writes 16-bit PCM WAV files made of 440 Hz sine and silent segments, and reads chunk payloads
 * from RIFF files such as AVI or WAV back as samples. Chunk walks the chunks recursively through
 * Collect and joins every matching payload. Samples reinterprets those bytes as shorts. Test
 * parallelization is switched off because the tests share PATH, settings and Application.Idle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MusicExtractor.Tests
{
	/// <summary>
	/// テスト用の WAV（440Hz の音と無音）を作り、PCM の AVI や WAV を読むヘルパー
	/// </summary>
	internal static class WaveFiles
	{
		public static string NewFolder()
		{
			// Each call makes a new random folder under the temp path, which is not deleted here.
			string folder = Path.Combine(Path.GetTempPath(), "me-tests", Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>parts: 秒と振幅（0 は無音）の組</summary>
		public static string Tone(string path, int rate, int channels, params double[] parts)
		{
			List<short> samples = new List<short>();
			for (int p = 0; p < parts.Length; p += 2)
			{
				// Seconds times rate, truncated; for example 35 s at 8000 Hz gives 280000 frames.
				// The phase restarts with each part.
				int frames = (int)(parts[p] * rate);
				for (int f = 0; f < frames; f++)
				{
					// An amplitude of 0 yields silence. The value is written once per channel,
					// interleaved.
					short value = (short)(parts[p + 1] * 32767 * Math.Sin(2 * Math.PI * 440 * f / rate));
					for (int c = 0; c < channels; c++)
					{
						samples.Add(value);
					}
				}
			}
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(Encoding.ASCII.GetBytes("RIFF"));
				// 36 counts the WAVE id (4), the fmt chunk (8+16) and the data header (8).
				w.Write(36 + samples.Count * 2);
				w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
				w.Write(16);
				w.Write((short)1);
				w.Write((short)channels);
				w.Write(rate);
				// The byte rate for 8000 Hz mono is 16000.
				w.Write(rate * channels * 2);
				w.Write((short)(channels * 2));
				w.Write((short)16);
				w.Write(Encoding.ASCII.GetBytes("data"));
				w.Write(samples.Count * 2);
				foreach (short s in samples)
				{
					w.Write(s);
				}
			}
			return path;
		}

		/// <summary>RIFF の中の最初の chunkId（LIST は中も探す）をまとめて返す</summary>
		public static byte[] Chunk(string path, string chunkId, string listType = null)
		{
			byte[] file = File.ReadAllBytes(path);
			List<byte> data = new List<byte>();
			// Offset 12 skips the RIFF id, size and form type.
			Collect(file, 12, file.Length, chunkId, listType, null, data);
			return data.ToArray();
		}

		private static void Collect(byte[] file, int start, int end, string chunkId, string listType, string inList, List<byte> data)
		{
			for (int position = start; position + 8 <= end; )
			{
				string id = Encoding.ASCII.GetString(file, position, 4);
				// The size is clamped so a truncated file cannot read past end.
				int size = Math.Min(BitConverter.ToInt32(file, position + 4), end - position - 8);
				if (id == "LIST")
				{
					// A LIST payload starts with its 4-byte type, and its subchunks follow it.
					Collect(file, position + 12, position + 8 + size, chunkId, listType, Encoding.ASCII.GetString(file, position + 8, 4), data);
				}
				else if (id == chunkId && (listType == null || listType == inList))
				{
					for (int i = 0; i < size; i++)
					{
						data.Add(file[position + 8 + i]);
					}
				}
				// Odd-sized chunks are followed by one pad byte.
				position += 8 + size + (size & 1);
			}
		}

		public static short[] Samples(byte[] data)
		{
			// An odd trailing byte is dropped. BlockCopy uses the platform byte order.
			short[] samples = new short[data.Length / 2];
			Buffer.BlockCopy(data, 0, samples, 0, samples.Length * 2);
			return samples;
		}
	}
}
