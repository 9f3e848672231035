// Stand-in for DirectShow and the sound devices (library DirectShowLib): the file source (PCM WAV
// and PCM AVI, read by content), the capture devices made from the *.wav files in
// $STUB_AUDIO_DEVICES (or one silent "Stub Line In"), and the device enumeration.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace DirectShowLib
{
    /// <summary>The PCM layout of a WAV or AVI file: its format and where its frames lie.</summary>
    internal sealed class PcmFile
    {
        public WaveFormatEx Wave;
        public long Frames;
        private readonly List<long> m_offsets = new List<long>();
        private readonly List<long> m_firstFrames = new List<long>();

        public static int Parse(string path, out PcmFile file)
        {
            file = null;
            if (path == null || !File.Exists(path))
            {
                return HR.VFW_E_NOT_FOUND;
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                long length = reader.BaseStream.Length;
                if (length < 12 || FourCC(reader) != "RIFF")
                {
                    return HR.VFW_E_UNKNOWN_FILE_TYPE;
                }
                reader.ReadUInt32();
                string form = FourCC(reader);
                PcmFile result = new PcmFile();
                if (form == "WAVE")
                {
                    foreach (long[] chunk in Chunks(reader, 12, length))
                    {
                        string id = ChunkId(reader, chunk);
                        if (id == "fmt ")
                        {
                            result.Wave = ReadFormat(reader, chunk[1]);
                        }
                        else if (id == "data")
                        {
                            result.Add(chunk[1], chunk[2]);
                        }
                    }
                }
                else if (form == "AVI ")
                {
                    string audioId = null;
                    List<long[]> movi = new List<long[]>();
                    foreach (long[] chunk in Chunks(reader, 12, length))
                    {
                        string list = ListType(reader, chunk);
                        if (list == "hdrl")
                        {
                            int stream = 0;
                            foreach (long[] strl in Chunks(reader, chunk[1] + 4, chunk[1] + chunk[2]).Where(c => ListType(reader, c) == "strl"))
                            {
                                long[][] inner = Chunks(reader, strl[1] + 4, strl[1] + strl[2]).ToArray();
                                long[] strh = inner.FirstOrDefault(c => ChunkId(reader, c) == "strh");
                                long[] strf = inner.FirstOrDefault(c => ChunkId(reader, c) == "strf");
                                // Only the first audio stream of an AVI is read and its other
                                // streams are skipped, while the real AVI Splitter exposes an
                                // output pin for every stream.
                                if (audioId == null && strh != null && strf != null && At(reader, strh[1]) == "auds")
                                {
                                    result.Wave = ReadFormat(reader, strf[1]);
                                    audioId = stream.ToString("00") + "wb";
                                }
                                stream++;
                            }
                        }
                        else if (list == "movi")
                        {
                            movi.Add(chunk);
                        }
                    }
                    foreach (long[] list in movi)
                    {
                        result.AddMovi(reader, list[1] + 4, list[1] + list[2], audioId);
                    }
                }
                else
                {
                    return HR.VFW_E_UNKNOWN_FILE_TYPE;
                }
                if (result.Wave == null)
                {
                    return HR.VFW_E_UNSUPPORTED_STREAM;
                }
                file = result;
                return HR.S_OK;
            }
        }

        private void AddMovi(BinaryReader reader, long start, long end, string audioId)
        {
            foreach (long[] chunk in Chunks(reader, start, end))
            {
                if (ListType(reader, chunk) == "rec ")
                {
                    AddMovi(reader, chunk[1] + 4, chunk[1] + chunk[2], audioId);
                }
                else if (ChunkId(reader, chunk) == audioId)
                {
                    Add(chunk[1], chunk[2]);
                }
            }
        }

        private void Add(long offset, long size)
        {
            if (Wave == null)
            {
                return;
            }
            m_offsets.Add(offset);
            m_firstFrames.Add(Frames);
            Frames += size / Wave.nBlockAlign;
        }

        /// <summary>Reads count frames from frame on, in the file's own format.</summary>
        public byte[] ReadFrames(Stream stream, long frame, int count)
        {
            int align = Wave.nBlockAlign;
            byte[] data = new byte[count * align];
            int done = 0;
            while (done < count)
            {
                long at = frame + done;
                int segment = m_firstFrames.BinarySearch(at);
                if (segment < 0)
                {
                    segment = ~segment - 1;
                }
                long segmentEnd = segment + 1 < m_firstFrames.Count ? m_firstFrames[segment + 1] : Frames;
                int n = (int)Math.Min(count - done, segmentEnd - at);
                stream.Seek(m_offsets[segment] + (at - m_firstFrames[segment]) * align, SeekOrigin.Begin);
                int read = 0;
                while (read < n * align)
                {
                    int r = stream.Read(data, done * align + read, n * align - read);
                    if (r <= 0)
                    {
                        break;
                    }
                    read += r;
                }
                done += n;
            }
            return data;
        }

        /// <summary>A PCM WAVEFORMATEX (tag 1, or EXTENSIBLE with the PCM subformat), presented with tag 1.</summary>
        private static WaveFormatEx ReadFormat(BinaryReader reader, long offset)
        {
            reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            short tag = reader.ReadInt16();
            short channels = reader.ReadInt16();
            int rate = reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt16();
            short bits = reader.ReadInt16();
            if (tag == unchecked((short)0xFFFE))
            {
                reader.ReadInt32();
                reader.ReadInt32();
                tag = new Guid(reader.ReadBytes(16)) == MediaSubType.PCM ? (short)1 : (short)0;
            }
            // Anything but integer PCM of 8 to 32 bits gives null, so Parse fails with
            // VFW_E_UNSUPPORTED_STREAM. This includes IEEE float and compressed audio, and an IEEE
            // float WAV fails here although DirectShow can play it.
            if (tag != 1 || channels < 1 || rate < 1 || bits % 8 != 0 || bits < 8 || bits > 32)
            {
                return null;
            }
            return PinType.Pcm(rate, channels, bits).Wave;
        }

        /// <summary>The chunks in [start, end): id position, data offset, data size.</summary>
        private static IEnumerable<long[]> Chunks(BinaryReader reader, long start, long end)
        {
            long position = start;
            while (position + 8 <= end)
            {
                reader.BaseStream.Seek(position + 4, SeekOrigin.Begin);
                long size = Math.Min(reader.ReadUInt32(), end - position - 8);
                yield return new long[] { position, position + 8, size };
                position += 8 + size + (size & 1);
            }
        }

        private static string ChunkId(BinaryReader reader, long[] chunk)
        {
            return At(reader, chunk[0]);
        }

        private static string ListType(BinaryReader reader, long[] chunk)
        {
            return ChunkId(reader, chunk) == "LIST" && chunk[2] >= 4 ? At(reader, chunk[1]) : null;
        }

        private static string At(BinaryReader reader, long position)
        {
            reader.BaseStream.Seek(position, SeekOrigin.Begin);
            return FourCC(reader);
        }

        private static string FourCC(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }
    }

    /// <summary>Integer PCM conversion: bit depth, channel count and a gain, with clipping.</summary>
    internal static class Pcm
    {
        public static byte[] Convert(byte[] source, int frames, WaveFormatEx from, WaveFormatEx to, double gain)
        {
            int inBytes = from.wBitsPerSample / 8, inChannels = from.nChannels;
            int outBytes = to.wBitsPerSample / 8, outChannels = to.nChannels;
            if (inBytes == outBytes && inChannels == outChannels && gain == 1.0)
            {
                return source;
            }
            byte[] result = new byte[frames * outBytes * outChannels];
            int[] samples = new int[inChannels];
            for (int f = 0; f < frames; f++)
            {
                long sum = 0;
                for (int c = 0; c < inChannels; c++)
                {
                    samples[c] = Read(source, (f * inChannels + c) * inBytes, inBytes);
                    sum += samples[c];
                }
                for (int c = 0; c < outChannels; c++)
                {
                    double value = (outChannels == 1 ? (double)sum / inChannels : samples[c % inChannels]) * gain;
                    Write(result, (f * outChannels + c) * outBytes, outBytes,
                        (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, value)));
                }
            }
            return result;
        }

        /// <summary>A sample scaled to the full 32-bit range.</summary>
        private static int Read(byte[] b, int o, int bytes)
        {
            switch (bytes)
            {
                case 1: return (b[o] - 128) << 24;
                case 2: return (b[o] | b[o + 1] << 8) << 16;
                case 3: return b[o] << 8 | b[o + 1] << 16 | b[o + 2] << 24;
                default: return BitConverter.ToInt32(b, o);
            }
        }

        private static void Write(byte[] b, int o, int bytes, int value)
        {
            if (bytes == 1)
            {
                b[o] = (byte)((value >> 24) + 128);
                return;
            }
            for (int i = 0; i < bytes; i++)
            {
                b[o + i] = (byte)(value >> (8 * (4 - bytes + i)));
            }
        }
    }

    /// <summary>The source filter RenderFile makes; its name is the path and it seeks in 100 ns.</summary>
    internal sealed class FileSource : BaseFilter
    {
        private readonly string m_path;
        private readonly PcmFile m_file;
        private PinType m_output;
        private long m_start;
        private long m_stop;
        private long m_position;
        private Thread m_thread;
        private volatile bool m_stopping;

        public static int Open(string path, out FileSource source)
        {
            int hr = PcmFile.Parse(path, out PcmFile file);
            source = hr < 0 ? null : new FileSource(path, file);
            return hr;
        }

        private FileSource(string path, PcmFile file)
        {
            m_path = path;
            m_file = file;
            m_output = PinType.Pcm(file.Wave.nSamplesPerSec, file.Wave.nChannels, file.Wave.wBitsPerSample);
            m_stop = Duration;
            AddPin(new Pin(this, PinDirection.Output, "Output"));
        }

        private int Rate
        {
            get { return m_file.Wave.nSamplesPerSec; }
        }

        /// <summary>The whole file, rounded up so that it covers every frame.</summary>
        public long Duration
        {
            get { return (m_file.Frames * 10000000L + Rate - 1) / Rate; }
        }

        public long Position
        {
            get { return m_position; }
        }

        public long StopPosition
        {
            get { return m_stop; }
        }

        public long SegmentStart
        {
            get { return Time(Frame(m_start)); }
        }

        private long Frame(long time)
        {
            return Math.Max(0, Math.Min(m_file.Frames, time * Rate / 10000000L));
        }

        private long Time(long frame)
        {
            return frame * 10000000L / Rate;
        }

        public void SetPositions(DsLong current, AMSeekingSeekingFlags currentFlags, DsLong stop, AMSeekingSeekingFlags stopFlags)
        {
            m_start = Seek(m_start, current, currentFlags);
            m_stop = Seek(m_stop, stop, stopFlags);
            m_position = m_start;
        }

        /// <summary>
        /// Only absolute and relative positioning change the value, and relative here adds to the
        /// previous start, not to the current playing position as in real DirectShow. NoPositioning
        /// and IncrementalPositioning leave the value as it was. ReturnTime writes nothing back
        /// into the DsLong, and every result is clamped to 0..Duration.
        /// </summary>
        private long Seek(long value, DsLong to, AMSeekingSeekingFlags flags)
        {
            if (to != null && (flags & AMSeekingSeekingFlags.PositioningBitsMask) == AMSeekingSeekingFlags.AbsolutePositioning)
            {
                value = to;
            }
            else if (to != null && (flags & AMSeekingSeekingFlags.PositioningBitsMask) == AMSeekingSeekingFlags.RelativePositioning)
            {
                value += to;
            }
            return Math.Max(0, Math.Min(Duration, value));
        }

        internal override PinType Proposed(Pin output)
        {
            return m_output;
        }

        /// <summary>Converts to any integer PCM type of the file's rate, and keeps offering it.</summary>
        internal override bool CanDeliver(Pin output, PinType type)
        {
            // A real source or splitter offers only the stream's own format and leaves conversion
            // to an inserted converter filter. This source instead agrees to any integer PCM at
            // the file's rate and converts each buffer itself in Pcm.Convert, so a 16-bit stereo
            // file can be delivered as 8-bit mono.
            if (!type.IsPcm || type.Wave.nSamplesPerSec != Rate || type.Wave.nChannels < 1
                || type.Wave.wBitsPerSample % 8 != 0 || type.Wave.wBitsPerSample < 8 || type.Wave.wBitsPerSample > 32)
            {
                return false;
            }
            m_output = PinType.Pcm(Rate, type.Wave.nChannels, type.Wave.wBitsPerSample);
            return true;
        }

        internal override void StartStreaming()
        {
            m_stopping = false;
            m_position = SegmentStart;
            m_thread = new Thread(Stream) { IsBackground = true, Name = "FileSource" };
            m_thread.Start();
        }

        internal override void StopStreaming()
        {
            m_stopping = true;
            m_thread?.Join();
            m_thread = null;
        }

        private void Stream()
        {
            try
            {
                Pin output = FirstPin(PinDirection.Output);
                using (FileStream stream = File.OpenRead(m_path))
                {
                    long end = Frame(m_stop);
                    int chunk = Math.Max(1, Rate / 20);
                    for (long frame = Frame(m_start); frame < end && !m_stopping; )
                    {
                        int n = (int)Math.Min(chunk, end - frame);
                        byte[] data = Pcm.Convert(m_file.ReadFrames(stream, frame, n), n, m_file.Wave, m_output.Wave, 1.0);
                        output.Deliver(new MediaBuffer { Data = data, Length = n * m_output.Wave.nBlockAlign, Start = Time(frame) });
                        frame += n;
                        m_position = Time(frame);
                    }
                }
                if (!m_stopping)
                {
                    output.DeliverEndOfStream();
                }
            }
            catch (Exception)
            {
                Graph?.Abort();
            }
        }
    }

    /// <summary>The values a mixer control keeps (shared by every filter of one device, as a driver does).</summary>
    internal sealed class MixerState
    {
        public bool Enable;
        public bool Mono;
        public double MixLevel = 1.0;
        public double Pan;
        public bool Loudness;
        public double Treble;
        public double Bass;

        public int put_Enable(bool value) { Enable = value; return HR.S_OK; }
        public int get_Enable(out bool value) { value = Enable; return HR.S_OK; }
        public int put_Mono(bool value) { Mono = value; return HR.S_OK; }
        public int get_Mono(out bool value) { value = Mono; return HR.S_OK; }
        public int put_MixLevel(double value) { MixLevel = Math.Max(0, Math.Min(1, value)); return HR.S_OK; }
        public int get_MixLevel(out double value) { value = MixLevel; return HR.S_OK; }
        public int put_Pan(double value) { Pan = Math.Max(-1, Math.Min(1, value)); return HR.S_OK; }
        public int get_Pan(out double value) { value = Pan; return HR.S_OK; }
        public int put_Loudness(bool value) { Loudness = value; return HR.S_OK; }
        public int get_Loudness(out bool value) { value = Loudness; return HR.S_OK; }
        public int put_Treble(double value) { Treble = Math.Max(-100, Math.Min(0, value)); return HR.S_OK; }
        public int get_Treble(out double value) { value = Treble; return HR.S_OK; }
        public int get_TrebleRange(out double value) { value = 100; return HR.S_OK; }
        public int put_Bass(double value) { Bass = Math.Max(-100, Math.Min(0, value)); return HR.S_OK; }
        public int get_Bass(out double value) { value = Bass; return HR.S_OK; }
        public int get_BassRange(out double value) { value = 100; return HR.S_OK; }
    }

    /// <summary>A capture device: a WAV file (or silence) and its mixer.</summary>
    internal sealed class CaptureDevice
    {
        public const string k_lineIn = "Line In";
        public const string k_microphone = "Microphone";
        private static readonly Dictionary<string, CaptureDevice> s_devices = new Dictionary<string, CaptureDevice>();

        public string Name;
        public string Path;
        public PcmFile File;
        public readonly MixerState Main = new MixerState();
        public readonly Dictionary<string, MixerState> Lines = new Dictionary<string, MixerState>
        {
            { k_lineIn, new MixerState { Enable = true } },
            { k_microphone, new MixerState() },
        };

        public static List<CaptureDevice> All()
        {
            List<CaptureDevice> devices = new List<CaptureDevice>();
            string folder = Environment.GetEnvironmentVariable("STUB_AUDIO_DEVICES");
            lock (s_devices)
            {
                if (string.IsNullOrEmpty(folder))
                {
                    devices.Add(Get("Stub Line In", null, null));
                    return devices;
                }
                if (Directory.Exists(folder))
                {
                    foreach (string path in Directory.GetFiles(folder, "*.wav").OrderBy(p => p, StringComparer.Ordinal))
                    {
                        if (PcmFile.Parse(path, out PcmFile file) >= 0)
                        {
                            devices.Add(Get(System.IO.Path.GetFileNameWithoutExtension(path), path, file));
                        }
                    }
                }
            }
            return devices;
        }

        private static CaptureDevice Get(string name, string path, PcmFile file)
        {
            if (!s_devices.TryGetValue(name, out CaptureDevice device) || device.Path != path)
            {
                s_devices[name] = device = new CaptureDevice { Name = name, Path = path };
            }
            device.File = file;
            return device;
        }

        /// <summary>The formats the device offers: its file's own first.</summary>
        public List<PinType> Caps()
        {
            List<PinType> caps = new List<PinType>();
            int rate = File == null ? 44100 : File.Wave.nSamplesPerSec;
            if (File != null)
            {
                caps.Add(PinType.Pcm(rate, File.Wave.nChannels, File.Wave.wBitsPerSample));
            }
            foreach (PinType type in new[] { PinType.Pcm(rate, 2, 16), PinType.Pcm(rate, 1, 16), PinType.Pcm(rate, 1, 8) })
            {
                if (!caps.Any(c => c.SameAs(type)))
                {
                    caps.Add(type);
                }
            }
            if (File == null)
            {
                caps.Add(PinType.Pcm(22050, 2, 16));
            }
            return caps;
        }
    }

    /// <summary>A capture filter: mixer lines as input pins, one "Capture" output delivering live PCM.</summary>
    internal sealed class CaptureFilter : BaseFilter, IAMAudioInputMixer
    {
        private readonly CaptureDevice m_device;
        private readonly MixerState m_main;
        internal readonly List<PinType> Caps;
        internal PinType Format;
        private Thread m_thread;
        private readonly ManualResetEvent m_stop = new ManualResetEvent(false);

        public CaptureFilter(CaptureDevice device)
        {
            m_device = device;
            m_main = device.Main;
            Caps = device.Caps();
            Format = Caps[0];
            foreach (KeyValuePair<string, MixerState> line in device.Lines)
            {
                AddPin(new MixerPin(this, line.Key, line.Value));
            }
            AddPin(new CapturePin(this));
        }

        internal override PinType Proposed(Pin output)
        {
            return Format;
        }

        internal override void StartStreaming()
        {
            m_stop.Reset();
            m_thread = new Thread(Capture) { IsBackground = true, Name = "Capture " + m_device.Name };
            m_thread.Start();
        }

        internal override void StopStreaming()
        {
            m_stop.Set();
            m_thread?.Join();
            m_thread = null;
        }

        /// <summary>Delivers the device's frames at wall-clock pace from Run to Stop, its file looped.</summary>
        private void Capture()
        {
            Pin output = FirstPin(PinDirection.Output);
            WaveFormatEx format = Format.Wave;
            int rate = format.nSamplesPerSec;
            Stopwatch clock = Stopwatch.StartNew();
            long delivered = 0;
            long source = 0;
            FileStream stream = null;
            try
            {
                if (m_device.File != null)
                {
                    stream = System.IO.File.OpenRead(m_device.Path);
                }
                while (!m_stop.WaitOne(20))
                {
                    long due = clock.Elapsed.Ticks * rate / 10000000L;
                    while (delivered < due)
                    {
                        int n = (int)Math.Min(due - delivered, Math.Max(1, rate / 20));
                        byte[] data = Produce(stream, ref source, n, format);
                        output.Deliver(new MediaBuffer { Data = data, Length = data.Length, Start = delivered * 10000000L / rate });
                        delivered += n;
                    }
                }
            }
            catch (Exception)
            {
                Graph?.Abort();
            }
            finally
            {
                stream?.Dispose();
            }
        }

        /// <summary>n frames of the enabled line (the file on Line In, silence elsewhere), at the mixer's level.</summary>
        private byte[] Produce(FileStream stream, ref long source, int n, WaveFormatEx format)
        {
            PcmFile file = m_device.File;
            MixerState lineIn = m_device.Lines[CaptureDevice.k_lineIn];
            // Only the Line In line carries sound, and an enabled Microphone line still gives
            // silence. The main Enable, Mono, Pan, Loudness, Treble and Bass values are stored but
            // never change the samples, unlike a real mixer. The gain is the main MixLevel times
            // the Line In MixLevel, e.g. 0.5 * 0.8 = 0.4.
            if (file == null || file.Frames == 0 || !lineIn.Enable)
            {
                return Pcm.Convert(new byte[n * 2 * format.nChannels], n, PinType.Pcm(format.nSamplesPerSec, format.nChannels, 16).Wave, format, 0.0);
            }
            byte[] raw = new byte[n * file.Wave.nBlockAlign];
            for (int done = 0; done < n; )
            {
                int count = (int)Math.Min(n - done, file.Frames - source % file.Frames);
                Buffer.BlockCopy(file.ReadFrames(stream, source % file.Frames, count), 0, raw, done * file.Wave.nBlockAlign, count * file.Wave.nBlockAlign);
                done += count;
                source += count;
            }
            return Pcm.Convert(raw, n, file.Wave, format, m_main.MixLevel * lineIn.MixLevel);
        }

        public int put_Enable(bool fEnable) { return m_main.put_Enable(fEnable); }
        public int get_Enable(out bool pfEnable) { return m_main.get_Enable(out pfEnable); }
        public int put_Mono(bool fMono) { return m_main.put_Mono(fMono); }
        public int get_Mono(out bool pfMono) { return m_main.get_Mono(out pfMono); }
        public int put_MixLevel(double Level) { return m_main.put_MixLevel(Level); }
        public int get_MixLevel(out double pLevel) { return m_main.get_MixLevel(out pLevel); }
        public int put_Pan(double Pan) { return m_main.put_Pan(Pan); }
        public int get_Pan(out double pPan) { return m_main.get_Pan(out pPan); }
        public int put_Loudness(bool fLoudness) { return m_main.put_Loudness(fLoudness); }
        public int get_Loudness(out bool pfLoudness) { return m_main.get_Loudness(out pfLoudness); }
        public int put_Treble(double Treble) { return m_main.put_Treble(Treble); }
        public int get_Treble(out double pTreble) { return m_main.get_Treble(out pTreble); }
        public int get_TrebleRange(out double pRange) { return m_main.get_TrebleRange(out pRange); }
        public int put_Bass(double Bass) { return m_main.put_Bass(Bass); }
        public int get_Bass(out double pBass) { return m_main.get_Bass(out pBass); }
        public int get_BassRange(out double pRange) { return m_main.get_BassRange(out pRange); }
    }

    /// <summary>A mixer line of a capture filter (never connected).</summary>
    internal sealed class MixerPin : Pin, IAMAudioInputMixer
    {
        private readonly MixerState m_line;

        public MixerPin(BaseFilter filter, string id, MixerState line)
            : base(filter, PinDirection.Input, id)
        {
            m_line = line;
        }

        public int put_Enable(bool fEnable) { return m_line.put_Enable(fEnable); }
        public int get_Enable(out bool pfEnable) { return m_line.get_Enable(out pfEnable); }
        public int put_Mono(bool fMono) { return m_line.put_Mono(fMono); }
        public int get_Mono(out bool pfMono) { return m_line.get_Mono(out pfMono); }
        public int put_MixLevel(double Level) { return m_line.put_MixLevel(Level); }
        public int get_MixLevel(out double pLevel) { return m_line.get_MixLevel(out pLevel); }
        public int put_Pan(double Pan) { return m_line.put_Pan(Pan); }
        public int get_Pan(out double pPan) { return m_line.get_Pan(out pPan); }
        public int put_Loudness(bool fLoudness) { return m_line.put_Loudness(fLoudness); }
        public int get_Loudness(out bool pfLoudness) { return m_line.get_Loudness(out pfLoudness); }
        public int put_Treble(double Treble) { return m_line.put_Treble(Treble); }
        public int get_Treble(out double pTreble) { return m_line.get_Treble(out pTreble); }
        public int get_TrebleRange(out double pRange) { return m_line.get_TrebleRange(out pRange); }
        public int put_Bass(double Bass) { return m_line.put_Bass(Bass); }
        public int get_Bass(out double pBass) { return m_line.get_Bass(out pBass); }
        public int get_BassRange(out double pRange) { return m_line.get_BassRange(out pRange); }
    }

    /// <summary>The capture output: its formats through IAMStreamConfig.</summary>
    internal sealed class CapturePin : Pin, IAMStreamConfig
    {
        private readonly CaptureFilter m_capture;

        public CapturePin(CaptureFilter filter)
            : base(filter, PinDirection.Output, "Capture")
        {
            m_capture = filter;
        }

        public int SetFormat(AMMediaType pmt)
        {
            if (Peer != null)
            {
                return HR.VFW_E_ALREADY_CONNECTED;
            }
            PinType type = PinType.Of(pmt);
            PinType cap = m_capture.Caps.FirstOrDefault(c => c.SameAs(type));
            if (cap == null)
            {
                return HR.VFW_E_INVALIDMEDIATYPE;
            }
            m_capture.Format = cap;
            return HR.S_OK;
        }

        public int GetFormat(out AMMediaType pmt)
        {
            pmt = m_capture.Format.ToMediaType();
            return HR.S_OK;
        }

        public int GetNumberOfCapabilities(out int piCount, out int piSize)
        {
            piCount = m_capture.Caps.Count;
            piSize = Marshal.SizeOf(typeof(AudioStreamConfigCaps));
            return HR.S_OK;
        }

        public int GetStreamCaps(int iIndex, out AMMediaType ppmt, IntPtr pSCC)
        {
            ppmt = null;
            if (iIndex < 0 || iIndex >= m_capture.Caps.Count)
            {
                return HR.S_FALSE;
            }
            WaveFormatEx w = m_capture.Caps[iIndex].Wave;
            ppmt = m_capture.Caps[iIndex].ToMediaType();
            if (pSCC != IntPtr.Zero)
            {
                AudioStreamConfigCaps caps = new AudioStreamConfigCaps
                {
                    guid = MediaType.Audio,
                    MinimumChannels = w.nChannels, MaximumChannels = w.nChannels, ChannelsGranularity = 1,
                    MinimumBitsPerSample = w.wBitsPerSample, MaximumBitsPerSample = w.wBitsPerSample, BitsPerSampleGranularity = 8,
                    MinimumSampleFrequency = w.nSamplesPerSec, MaximumSampleFrequency = w.nSamplesPerSec, SampleFrequencyGranularity = 1,
                };
                Marshal.StructureToPtr(caps, pSCC, false);
            }
            return HR.S_OK;
        }
    }

    public class DsDevice
    {
        private readonly Func<BaseFilter> m_create;

        private DsDevice(string name, Func<BaseFilter> create)
        {
            Name = name;
            m_create = create;
            Mon = new DeviceMoniker(create);
        }

        public string Name { get; private set; }

        public IMoniker Mon { get; private set; }

        /// <summary>
        /// Only two categories give devices here. Audio inputs are the stub's capture devices, and
        /// the legacy filter category holds just AVI Mux and File writer. Every other category
        /// gives an empty array, while the real call lists the machine's registered filters and
        /// devices.
        /// </summary>
        public static DsDevice[] GetDevicesOfCat(Guid FilterCategory)
        {
            if (FilterCategory == DirectShowLib.FilterCategory.AudioInputDevice)
            {
                return CaptureDevice.All().Select(d => new DsDevice(d.Name, () => new CaptureFilter(d))).ToArray();
            }
            if (FilterCategory == DirectShowLib.FilterCategory.LegacyAmFilterCategory)
            {
                return new[] { new DsDevice("AVI Mux", () => new AviMux()), new DsDevice("File writer", () => new FileWriter()) };
            }
            return new DsDevice[0];
        }
    }

    /// <summary>Binds to a new filter of the device each time.</summary>
    internal sealed class DeviceMoniker : IMoniker
    {
        private readonly Func<BaseFilter> m_create;

        public DeviceMoniker(Func<BaseFilter> create)
        {
            m_create = create;
        }

        /// <summary>
        /// The bind context, the left moniker and the requested interface are all ignored, and each
        /// call returns a new filter. A real moniker returns the requested interface, or an error
        /// when the object lacks it.
        /// </summary>
        public void BindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            ppvResult = m_create();
        }
    }
}
