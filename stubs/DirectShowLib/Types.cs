// Stand-in for DirectShow and the sound devices (library DirectShowLib): structures, enums,
// GUID constants and helpers the project uses. Written from the project's calls.
using System;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    public enum PinDirection { Input = 0, Output = 1 }

    public enum FilterState { Stopped = 0, Paused = 1, Running = 2 }

    public enum EventCode { Complete = 1, UserAbort = 2, ErrorAbort = 3 }

    [Flags]
    public enum AMSeekingSeekingCapabilities
    {
        None = 0, CanSeekAbsolute = 0x1, CanSeekForwards = 0x2, CanSeekBackwards = 0x4,
        CanGetCurrentPos = 0x8, CanGetStopPos = 0x10, CanGetDuration = 0x20,
    }

    [Flags]
    public enum AMSeekingSeekingFlags
    {
        NoPositioning = 0, AbsolutePositioning = 1, RelativePositioning = 2, PositioningBitsMask = 3,
    }

    [Flags]
    public enum VfwCompressDialogs { Config = 1, About = 2, QueryConfig = 4, QueryAbout = 8 }

    [StructLayout(LayoutKind.Sequential)]
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        public bool fixedSizeSamples;
        public bool temporalCompression;
        public int sampleSize;
        public Guid formatType;
        public IntPtr unkPtr;
        public int formatSize;
        public IntPtr formatPtr;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class WaveFormatEx
    {
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        public short cbSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AudioStreamConfigCaps
    {
        public Guid guid;
        public int MinimumChannels;
        public int MaximumChannels;
        public int ChannelsGranularity;
        public int MinimumBitsPerSample;
        public int MaximumBitsPerSample;
        public int BitsPerSampleGranularity;
        public int MinimumSampleFrequency;
        public int MaximumSampleFrequency;
        public int SampleFrequencyGranularity;
    }

    public struct FilterInfo
    {
        public string achName;
        public IFilterGraph pGraph;
    }

    public struct PinInfo
    {
        public IBaseFilter filter;
        public PinDirection dir;
        public string name;
    }

    public struct DsCAUUID
    {
        public int cElems;
        public IntPtr pElems;
    }

    public class DsLong
    {
        private readonly long m_value;

        public DsLong(long value)
        {
            m_value = value;
        }

        public static implicit operator long(DsLong value)
        {
            return value.m_value;
        }
    }

    public static class TimeFormat
    {
        public static readonly Guid MediaTime = new Guid("7b785574-8c82-11cf-bc0c-00aa00ac74f6");
    }

    public static class MediaType
    {
        public static readonly Guid Audio = new Guid("73647561-0000-0010-8000-00aa00389b71");
        public static readonly Guid Stream = new Guid("e436eb83-524f-11ce-9f53-0020af0ba770");
    }

    public static class MediaSubType
    {
        public static readonly Guid PCM = new Guid("00000001-0000-0010-8000-00aa00389b71");
        public static readonly Guid Avi = new Guid("e436eb88-524f-11ce-9f53-0020af0ba770");
    }

    public static class FormatType
    {
        public static readonly Guid WaveEx = new Guid("05589f81-c356-11ce-bf01-00aa0055595a");
    }

    public static class FilterCategory
    {
        public static readonly Guid AudioInputDevice = new Guid("33d9a762-90c8-11d0-bd43-00a0c911ce86");
        public static readonly Guid LegacyAmFilterCategory = new Guid("083863f1-70de-11d0-bd40-00a0c911ce86");
        // Named by the project's dead code only: no device of the stand-in is in these.
        public static readonly Guid ActiveMovieCategories = Guid.Empty;
        public static readonly Guid AMKSAudio = Guid.Empty;
        public static readonly Guid AMKSCapture = Guid.Empty;
        public static readonly Guid AMKSCrossbar = Guid.Empty;
        public static readonly Guid AMKSDataCompressor = Guid.Empty;
        public static readonly Guid AMKSRender = Guid.Empty;
        public static readonly Guid AMKSSplitter = Guid.Empty;
        public static readonly Guid AMKSTVAudio = Guid.Empty;
        public static readonly Guid AMKSTVTuner = Guid.Empty;
        public static readonly Guid AMKSVBICodec = Guid.Empty;
        public static readonly Guid AMKSVideo = Guid.Empty;
        public static readonly Guid AudioCompressorCategory = Guid.Empty;
        public static readonly Guid AudioEffects1Category = Guid.Empty;
        public static readonly Guid AudioEffects2Category = Guid.Empty;
        public static readonly Guid AudioRendererCategory = Guid.Empty;
        public static readonly Guid BDANetworkProvidersCategory = Guid.Empty;
        public static readonly Guid BDAReceiverComponentsCategory = Guid.Empty;
        public static readonly Guid BDARenderingFiltersCategory = Guid.Empty;
        public static readonly Guid BDASourceFiltersCategory = Guid.Empty;
        public static readonly Guid BDATransportInformationRenderersCategory = Guid.Empty;
        public static readonly Guid CPCAFiltersCategory = Guid.Empty;
        public static readonly Guid DeviceControlCategory = Guid.Empty;
        public static readonly Guid DMOFilterCategory = Guid.Empty;
        public static readonly Guid KSAudioDevice = Guid.Empty;
        public static readonly Guid KSCommunicationsTransform = Guid.Empty;
        public static readonly Guid KSDataDecompressor = Guid.Empty;
        public static readonly Guid KSDataTransform = Guid.Empty;
        public static readonly Guid KSInterfaceTransform = Guid.Empty;
        public static readonly Guid KSMixer = Guid.Empty;
        public static readonly Guid LTMMVideoProcessors = Guid.Empty;
        public static readonly Guid MediaEncoderCategory = Guid.Empty;
        public static readonly Guid MediaMultiplexerCategory = Guid.Empty;
        public static readonly Guid MidiRendererCategory = Guid.Empty;
        public static readonly Guid TransmitCategory = Guid.Empty;
        public static readonly Guid VideoCompressorCategory = Guid.Empty;
        public static readonly Guid VideoEffects1Category = Guid.Empty;
        public static readonly Guid VideoEffects2Category = Guid.Empty;
        public static readonly Guid VideoInputDevice = Guid.Empty;
        public static readonly Guid WDMStreamingEncoderDevices = Guid.Empty;
        public static readonly Guid WDMStreamingMultiplexerDevices = Guid.Empty;
    }

    /// <summary>HRESULT values the stand-in returns.</summary>
    internal static class HR
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int E_ABORT = unchecked((int)0x80004004);
        public const int E_POINTER = unchecked((int)0x80004003);
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        public const int VFW_E_INVALIDMEDIATYPE = unchecked((int)0x80040200);
        public const int VFW_E_ALREADY_CONNECTED = unchecked((int)0x80040204);
        public const int VFW_E_NO_ACCEPTABLE_TYPES = unchecked((int)0x80040207);
        public const int VFW_E_NOT_CONNECTED = unchecked((int)0x80040209);
        public const int VFW_E_NOT_FOUND = unchecked((int)0x80040216);
        public const int VFW_E_CANNOT_CONNECT = unchecked((int)0x80040217);
        public const int VFW_E_WRONG_STATE = unchecked((int)0x80040227);
        public const int VFW_E_UNKNOWN_FILE_TYPE = unchecked((int)0x80040240);
        public const int VFW_E_UNSUPPORTED_STREAM = unchecked((int)0x80040265);
        public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        public const int VFW_S_DUPLICATE_NAME = 0x0004022D;
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                // Every failing HRESULT becomes a COMException with a fixed "DirectShow error 0x…"
                // message in this stub, unlike DirectShowLib, which uses the system's error text
                // or hands the code to Marshal.ThrowExceptionForHR, and that can throw a mapped
                // exception type such as OutOfMemoryException for E_OUTOFMEMORY.
                throw new COMException("DirectShow error 0x" + hr.ToString("X8"), hr);
            }
        }
    }

    public static class DsFindPin
    {
        /// <summary>The iIndex-th pin of that direction in EnumPins order, or null.</summary>
        public static IPin ByDirection(IBaseFilter vSource, PinDirection vDir, int iIndex)
        {
            // A failing EnumPins gives null here, and a pin whose QueryDirection fails is skipped
            // without using up iIndex; DirectShowLib passes both HRESULTs to
            // DsError.ThrowExceptionForHR, so it throws instead.
            if (vSource == null || vSource.EnumPins(out IEnumPins pins) < 0)
            {
                return null;
            }
            IPin[] one = new IPin[1];
            while (pins.Next(1, one, IntPtr.Zero) == 0)
            {
                if (one[0].QueryDirection(out PinDirection dir) == 0 && dir == vDir && iIndex-- == 0)
                {
                    return one[0];
                }
            }
            return null;
        }
    }
}

namespace DirectShowLib.DMO
{
    [StructLayout(LayoutKind.Explicit)]
    public struct MPData
    {
        [FieldOffset(0)] public bool vBool;
        [FieldOffset(0)] public float vFloat;
        [FieldOffset(0)] public int vInt;
    }

    [Flags]
    public enum DMOSetType { None = 0 }

    [Flags]
    public enum DMOInplaceProcess { Normal = 0 }

    public static class DMOCategory
    {
        public static readonly Guid AudioEffect = new Guid("f3602b3f-0592-48df-a4cd-674721e7ebeb");
    }

    public static class DMOError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            DsError.ThrowExceptionForHR(hr);
        }
    }
}
