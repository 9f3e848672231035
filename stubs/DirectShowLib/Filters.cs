// Stand-in for DirectShow and the sound devices (library DirectShowLib): filters, pins and the
// push model that moves real PCM buffers between them. Written from the project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DirectShowLib.DMO;

namespace DirectShowLib
{
    /// <summary>The type carried by a connection: majors and, for audio, the WAVEFORMATEX.</summary>
    internal sealed class PinType
    {
        public Guid Major;
        public Guid Sub;
        public Guid Format;
        public WaveFormatEx Wave;

        public static PinType Pcm(int rate, int channels, int bits)
        {
            WaveFormatEx w = new WaveFormatEx();
            w.wFormatTag = 1;
            w.nChannels = (short)channels;
            w.nSamplesPerSec = rate;
            w.wBitsPerSample = (short)bits;
            w.nBlockAlign = (short)(channels * bits / 8);
            w.nAvgBytesPerSec = rate * w.nBlockAlign;
            return new PinType { Major = MediaType.Audio, Sub = MediaSubType.PCM, Format = FormatType.WaveEx, Wave = w };
        }

        public static PinType Of(AMMediaType mt)
        {
            PinType t = new PinType { Major = mt.majorType, Sub = mt.subType, Format = mt.formatType };
            if (mt.formatType == FormatType.WaveEx && mt.formatPtr != IntPtr.Zero)
            {
                WaveFormatEx w = new WaveFormatEx();
                Marshal.PtrToStructure(mt.formatPtr, w);
                t.Wave = w;
            }
            return t;
        }

        public bool IsPcm
        {
            get { return Major == MediaType.Audio && Sub == MediaSubType.PCM && Wave != null && Wave.wFormatTag == 1; }
        }

        public bool SameAs(PinType o)
        {
            return o != null && Major == o.Major && Sub == o.Sub && (Wave == null ? o.Wave == null :
                o.Wave != null && Wave.nChannels == o.Wave.nChannels && Wave.nSamplesPerSec == o.Wave.nSamplesPerSec
                && Wave.wBitsPerSample == o.Wave.wBitsPerSample && Wave.wFormatTag == o.Wave.wFormatTag);
        }

        /// <summary>Fills a caller's AMMediaType; the WAVEFORMATEX goes to memory the caller keeps.</summary>
        public void Fill(AMMediaType mt)
        {
            mt.majorType = Major;
            mt.subType = Sub;
            mt.formatType = Format;
            mt.fixedSizeSamples = Wave != null;
            mt.sampleSize = Wave != null ? Wave.nBlockAlign : 1;
            mt.formatSize = 0;
            mt.formatPtr = IntPtr.Zero;
            if (Wave != null)
            {
                mt.formatSize = Marshal.SizeOf(typeof(WaveFormatEx));
                mt.formatPtr = Marshal.AllocCoTaskMem(mt.formatSize);
                Marshal.StructureToPtr(Wave, mt.formatPtr, false);
            }
        }

        public AMMediaType ToMediaType()
        {
            AMMediaType mt = new AMMediaType();
            Fill(mt);
            return mt;
        }
    }

    /// <summary>One buffer of interleaved PCM (or muxed) bytes; Start is the absolute media time in 100 ns.</summary>
    internal sealed class MediaBuffer
    {
        public byte[] Data;
        public int Length;
        public long Start;
    }

    internal class ListEnum<T>
    {
        private readonly T[] m_items;
        private int m_position;

        public ListEnum(T[] items)
        {
            m_items = items;
        }

        protected int NextItems(int count, T[] items, IntPtr fetched)
        {
            int n = 0;
            while (n < count && m_position < m_items.Length)
            {
                items[n++] = m_items[m_position++];
            }
            if (fetched != IntPtr.Zero)
            {
                Marshal.WriteInt32(fetched, n);
            }
            return n == count ? HR.S_OK : HR.S_FALSE;
        }
    }

    internal sealed class PinEnum : ListEnum<IPin>, IEnumPins
    {
        public PinEnum(IPin[] items) : base(items) { }
        public int Next(int cPins, IPin[] ppPins, IntPtr pcFetched) { return NextItems(cPins, ppPins, pcFetched); }
    }

    internal sealed class FilterEnum : ListEnum<IBaseFilter>, IEnumFilters
    {
        public FilterEnum(IBaseFilter[] items) : base(items) { }
        public int Next(int cFilters, IBaseFilter[] ppFilter, IntPtr pcFetched) { return NextItems(cFilters, ppFilter, pcFetched); }
    }

    internal sealed class MediaTypeEnum : ListEnum<AMMediaType>, IEnumMediaTypes
    {
        public MediaTypeEnum(AMMediaType[] items) : base(items) { }
        public int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched) { return NextItems(cMediaTypes, ppMediaTypes, pcFetched); }
    }

    internal class Pin : IPin
    {
        internal readonly BaseFilter Filter;
        internal readonly PinDirection Direction;
        internal readonly string Id;
        internal Pin Peer;
        internal PinType Type;

        internal Pin(BaseFilter filter, PinDirection direction, string id)
        {
            Filter = filter;
            Direction = direction;
            Id = id;
        }

        public int ConnectedTo(out IPin ppPin)
        {
            ppPin = Peer;
            return Peer == null ? HR.VFW_E_NOT_CONNECTED : HR.S_OK;
        }

        public int ConnectionMediaType(AMMediaType pmt)
        {
            PinType type = Type;
            if (Peer == null || type == null)
            {
                return HR.VFW_E_NOT_CONNECTED;
            }
            type.Fill(pmt);
            return HR.S_OK;
        }

        public int QueryPinInfo(out PinInfo pInfo)
        {
            pInfo.filter = Filter;
            pInfo.dir = Direction;
            pInfo.name = Id;
            return HR.S_OK;
        }

        public int QueryDirection(out PinDirection pPinDir)
        {
            pPinDir = Direction;
            return HR.S_OK;
        }

        public int QueryId(out string Id)
        {
            Id = this.Id;
            return HR.S_OK;
        }

        public int EnumMediaTypes(out IEnumMediaTypes ppEnum)
        {
            PinType type = Direction == PinDirection.Output ? Filter.Proposed(this) : Type;
            ppEnum = new MediaTypeEnum(type == null ? new AMMediaType[0] : new[] { type.ToMediaType() });
            return HR.S_OK;
        }

        internal void Deliver(MediaBuffer buffer)
        {
            Pin peer = Peer;
            if (peer != null)
            {
                peer.Filter.Receive(peer, buffer);
            }
        }

        internal void DeliverEndOfStream()
        {
            Pin peer = Peer;
            if (peer != null)
            {
                peer.Filter.EndOfStream(peer);
            }
        }
    }

    public abstract class BaseFilter : IBaseFilter
    {
        internal FilterGraph Graph;
        internal string Name;
        internal readonly List<Pin> Pins = new List<Pin>();

        internal Pin AddPin(Pin pin)
        {
            lock (Pins)
            {
                Pins.Add(pin);
            }
            return pin;
        }

        internal Pin FirstPin(PinDirection direction)
        {
            return Pins.FirstOrDefault(p => p.Direction == direction);
        }

        public int EnumPins(out IEnumPins ppEnum)
        {
            lock (Pins)
            {
                ppEnum = new PinEnum(Pins.ToArray());
            }
            return HR.S_OK;
        }

        public int QueryFilterInfo(out FilterInfo pInfo)
        {
            pInfo.achName = Name;
            pInfo.pGraph = Graph;
            return HR.S_OK;
        }

        /// <summary>The type an output pin offers downstream (null: none yet).</summary>
        internal virtual PinType Proposed(Pin output)
        {
            return null;
        }

        /// <summary>Whether an output pin can deliver the given type (ConnectDirect with a type).</summary>
        internal virtual bool CanDeliver(Pin output, PinType type)
        {
            return type.SameAs(Proposed(output));
        }

        internal virtual bool Accepts(Pin input, PinType type)
        {
            return false;
        }

        internal virtual void Connected(Pin pin)
        {
        }

        internal virtual void Receive(Pin input, MediaBuffer buffer)
        {
        }

        internal virtual void EndOfStream(Pin input)
        {
        }

        /// <summary>Prepares a run; called downstream filters first.</summary>
        internal virtual void Run()
        {
        }

        /// <summary>Sources start their streaming thread.</summary>
        internal virtual void StartStreaming()
        {
        }

        /// <summary>Sources stop and join their streaming thread.</summary>
        internal virtual void StopStreaming()
        {
        }

        /// <summary>Ends a run after streaming stopped; called upstream filters first.</summary>
        internal virtual void Stop()
        {
        }

        internal bool IsRenderer
        {
            get
            {
                return Pins.Any(p => p.Direction == PinDirection.Input && p.Peer != null)
                    && !Pins.Any(p => p.Direction == PinDirection.Output);
            }
        }

        internal void DeliverAll(MediaBuffer buffer)
        {
            foreach (Pin pin in Pins.ToArray())
            {
                if (pin.Direction == PinDirection.Output)
                {
                    pin.Deliver(buffer);
                }
            }
        }

        internal void DeliverEndOfStreamAll()
        {
            foreach (Pin pin in Pins.ToArray())
            {
                if (pin.Direction == PinDirection.Output)
                {
                    pin.DeliverEndOfStream();
                }
            }
        }
    }

    /// <summary>One input, one output, passes its input type on.</summary>
    public abstract class TransformFilter : BaseFilter
    {
        internal override PinType Proposed(Pin output)
        {
            Pin input = FirstPin(PinDirection.Input);
            return input != null && input.Peer != null ? input.Type : null;
        }

        internal override void Receive(Pin input, MediaBuffer buffer)
        {
            Transform(buffer);
            DeliverAll(buffer);
        }

        internal override void EndOfStream(Pin input)
        {
            DeliverEndOfStreamAll();
        }

        internal abstract void Transform(MediaBuffer buffer);

        /// <summary>Calls the action with the buffer's bytes pinned in memory.</summary>
        internal static void Pinned(MediaBuffer buffer, Action<IntPtr> action)
        {
            GCHandle handle = GCHandle.Alloc(buffer.Data, GCHandleType.Pinned);
            try
            {
                action(handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }
    }

    /// <summary>"Null Renderer": takes anything and drops it.</summary>
    public class NullRenderer : BaseFilter
    {
        public NullRenderer()
        {
            AddPin(new Pin(this, PinDirection.Input, "In"));
        }

        internal override bool Accepts(Pin input, PinType type)
        {
            return true;
        }

        internal override void EndOfStream(Pin input)
        {
            Graph?.RendererDone(this);
        }
    }

    /// <summary>"Default DirectSound Device": paces file playback at the clock; the machine has no sound.</summary>
    internal sealed class AudioRenderer : BaseFilter, IBasicAudio
    {
        private int m_volume;
        private long m_end;

        public AudioRenderer()
        {
            AddPin(new Pin(this, PinDirection.Input, "Audio Input pin (rendered)"));
        }

        internal override bool Accepts(Pin input, PinType type)
        {
            return type.IsPcm && (type.Wave.wBitsPerSample % 8) == 0 && type.Wave.wBitsPerSample <= 32;
        }

        internal override void Run()
        {
            m_end = -1;
        }

        internal override void Receive(Pin input, MediaBuffer buffer)
        {
            // No sound is played. Each buffer only reports its start time to the graph, whereas
            // the real DirectSound renderer sends the PCM to the sound device.
            Graph?.Present(buffer.Start);
            WaveFormatEx w = input.Type.Wave;
            // m_end is the time just past the buffer's last whole frame. For example, 4410 bytes
            // of 16-bit stereo at 44100 Hz (block 4) is 1102 frames, so m_end = Start + 1102 *
            // 10000000 / 44100 = Start + 249886.
            m_end = buffer.Start + (long)buffer.Length / w.nBlockAlign * 10000000L / w.nSamplesPerSec;
        }

        internal override void EndOfStream(Pin input)
        {
            if (m_end >= 0)
            {
                Graph?.Present(m_end);
            }
            Graph?.RendererDone(this);
        }

        public int put_Volume(int lVolume)
        {
            m_volume = Math.Max(-10000, Math.Min(0, lVolume));
            return HR.S_OK;
        }

        public int get_Volume(out int plVolume)
        {
            plVolume = m_volume;
            return HR.S_OK;
        }
    }

    /// <summary>"Sample Grabber": calls the callback with every buffer before passing it on.</summary>
    public class SampleGrabber : TransformFilter, ISampleGrabber
    {
        private PinType m_accept;
        private ISampleGrabberCB m_callback;
        private int m_method;

        public SampleGrabber()
        {
            AddPin(new Pin(this, PinDirection.Input, "In"));
            AddPin(new Pin(this, PinDirection.Output, "Out"));
        }

        public int SetMediaType(AMMediaType pmt)
        {
            m_accept = pmt == null ? null : PinType.Of(pmt);
            return HR.S_OK;
        }

        /// <summary>
        /// The flag is ignored and no copy of any buffer is kept, while the real Sample Grabber
        /// keeps the most recent sample when it is set to true.
        /// </summary>
        public int SetBufferSamples(bool bBufferThem)
        {
            return HR.S_OK;
        }

        public int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback)
        {
            m_callback = pCallback;
            m_method = WhichMethodToCallback;
            return HR.S_OK;
        }

        internal override bool Accepts(Pin input, PinType type)
        {
            return m_accept == null || ((m_accept.Major == Guid.Empty || m_accept.Major == type.Major)
                && (m_accept.Sub == Guid.Empty || m_accept.Sub == type.Sub)
                && (m_accept.Format == Guid.Empty || m_accept.Format == type.Format)
                && (m_accept.Wave == null || m_accept.SameAs(type)));
        }

        internal override void Transform(MediaBuffer buffer)
        {
            ISampleGrabberCB callback = m_callback;
            // Only a callback set with method 1 (BufferCB) is ever called here; with method 0 the
            // real Sample Grabber calls SampleCB, but this stub calls nothing. It also skips empty
            // buffers.
            if (callback == null || m_method != 1 || buffer.Length == 0)
            {
                return;
            }
            Pinned(buffer, ptr =>
            {
                try
                {
                    callback.BufferCB(buffer.Start / 10000000.0, ptr, buffer.Length);
                }
                catch (Exception)
                {
                    // a COM callback's exception became an HRESULT and streaming went on
                }
            });
        }
    }

    /// <summary>"Infinit Pin Tee": copies its input to every connected output, and keeps one spare output.</summary>
    public class InfTee : TransformFilter
    {
        public InfTee()
        {
            AddPin(new Pin(this, PinDirection.Input, "Input"));
            AddPin(new Pin(this, PinDirection.Output, "Output1"));
        }

        internal override bool Accepts(Pin input, PinType type)
        {
            return true;
        }

        internal override void Connected(Pin pin)
        {
            if (pin.Direction == PinDirection.Output && !Pins.Any(p => p.Direction == PinDirection.Output && p.Peer == null))
            {
                AddPin(new Pin(this, PinDirection.Output, "Output" + Pins.Count));
            }
        }

        internal override void Transform(MediaBuffer buffer)
        {
        }
    }

    /// <summary>The DMO wrapper: finds the effect by its CLSID among the loaded assemblies and runs it in place.</summary>
    public class DMOWrapperFilter : TransformFilter, IDMOWrapperFilter, IMediaParams
    {
        private object m_effect;

        public int Init(Guid clsidDMO, Guid catDMO)
        {
            Type type = FindClass(clsidDMO);
            if (type == null)
            {
                return HR.REGDB_E_CLASSNOTREG;
            }
            m_effect = Activator.CreateInstance(type);
            if (Pins.Count == 0)
            {
                AddPin(new Pin(this, PinDirection.Input, "in0"));
                AddPin(new Pin(this, PinDirection.Output, "out0"));
            }
            return HR.S_OK;
        }

        /// <summary>The stand-in's class registry: a loaded class whose Guid attribute is the CLSID.</summary>
        private static Type FindClass(Guid clsid)
        {
            lock (s_classes)
            {
                if (!s_classes.TryGetValue(clsid, out Type found) || found == null)
                {
                    s_classes[clsid] = found = SearchClass(clsid);
                }
                return found;
            }
        }

        private static readonly Dictionary<Guid, Type> s_classes = new Dictionary<Guid, Type>();

        private static Type SearchClass(Guid clsid)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type type in types)
                {
                    if (type.IsClass && !type.IsAbstract && type.GetCustomAttributes(typeof(GuidAttribute), false)
                        .Cast<GuidAttribute>().Any(g => new Guid(g.Value) == clsid) && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        internal override bool Accepts(Pin input, PinType type)
        {
            IMediaObject effect = m_effect as IMediaObject;
            return effect == null || effect.SetInputType(0, type.ToMediaType(), DMOSetType.None) >= 0;
        }

        internal override void Run()
        {
            (m_effect as IMediaObject)?.Flush();
        }

        internal override void Transform(MediaBuffer buffer)
        {
            // Only an effect with IMediaObjectInPlace changes the audio, in place in the same
            // buffer. Any other effect lets buffers pass unchanged, whereas the real DMO wrapper
            // drives such a DMO through IMediaObject's ProcessInput and ProcessOutput.
            IMediaObjectInPlace effect = m_effect as IMediaObjectInPlace;
            if (effect != null && buffer.Length > 0)
            {
                Pinned(buffer, ptr => effect.Process(buffer.Length, ptr, buffer.Start, DMOInplaceProcess.Normal));
            }
        }

        public int SetParam(int dwParamIndex, MPData value)
        {
            IMediaParams effect = m_effect as IMediaParams;
            return effect == null ? HR.E_NOTIMPL : effect.SetParam(dwParamIndex, value);
        }
    }
}
