// Stand-in for DirectShow and the sound devices (library DirectShowLib): the interfaces the
// project calls, with only the members it calls. Written from the project's calls.
using System;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    /// <summary>
    /// Unlike DirectShowLib, where IBaseFilter derives from IMediaFilter and every interface is a
    /// COM import with its own Guid, these are plain managed interfaces with no base beyond those
    /// written here. So a filter does not expose SetSyncSource through this type, and only managed
    /// classes can implement them.
    /// </summary>
    public interface IBaseFilter
    {
        int EnumPins(out IEnumPins ppEnum);
        int QueryFilterInfo(out FilterInfo pInfo);
    }

    public interface IEnumPins
    {
        int Next(int cPins, IPin[] ppPins, IntPtr pcFetched);
    }

    public interface IEnumFilters
    {
        int Next(int cFilters, IBaseFilter[] ppFilter, IntPtr pcFetched);
    }

    public interface IEnumMediaTypes
    {
        int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched);
    }

    public interface IPin
    {
        int ConnectedTo(out IPin ppPin);
        int ConnectionMediaType(AMMediaType pmt);
        int QueryPinInfo(out PinInfo pInfo);
        int QueryDirection(out PinDirection pPinDir);
        int QueryId(out string Id);
        int EnumMediaTypes(out IEnumMediaTypes ppEnum);
    }

    public interface IFilterGraph
    {
        int AddFilter(IBaseFilter pFilter, string pName);
        int RemoveFilter(IBaseFilter pFilter);
        int EnumFilters(out IEnumFilters ppEnum);
        int FindFilterByName(string pName, out IBaseFilter ppFilter);
        int ConnectDirect(IPin ppinOut, IPin ppinIn, AMMediaType pmt);
        int Disconnect(IPin ppin);
    }

    public interface IGraphBuilder : IFilterGraph
    {
        int Connect(IPin ppinOut, IPin ppinIn);
        int Render(IPin ppinOut);
        int RenderFile(string lpcwstrFile, string lpcwstrPlayList);
    }

    public interface IFilterGraph2 : IGraphBuilder
    {
        int AddSourceFilterForMoniker(IMoniker pMoniker, IBindCtx pCtx, string lpcwstrFilterName, out IBaseFilter ppFilter);
    }

    /// <summary>
    /// DirectShowLib takes the framework's ComTypes IMoniker and IBindCtx in
    /// AddSourceFilterForMoniker. This stub declares its own, and inside this namespace they hide
    /// the ones from the using directive.
    /// </summary>
    public interface IMoniker
    {
        void BindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult);
    }

    public interface IBindCtx
    {
    }

    public interface IMediaControl
    {
        int Run();
        int Pause();
        int Stop();
        int GetState(int msTimeout, out FilterState pfs);
    }

    public interface IMediaEvent
    {
        int WaitForCompletion(int msTimeout, out EventCode pEvCode);
    }

    public interface IMediaSeeking
    {
        int GetCapabilities(out AMSeekingSeekingCapabilities pCapabilities);
        int SetTimeFormat(Guid pFormat);
        int GetDuration(out long pDuration);
        int GetCurrentPosition(out long pCurrent);
        int SetPositions(DsLong pCurrent, AMSeekingSeekingFlags dwCurrentFlags, DsLong pStop, AMSeekingSeekingFlags dwStopFlags);
        int GetPositions(out long pCurrent, out long pStop);
    }

    public interface IMediaFilter
    {
        int SetSyncSource(IReferenceClock pClock);
    }

    public interface IReferenceClock
    {
    }

    public interface IMediaSample
    {
    }

    public interface IPersistStream
    {
        int Load(IStream pStm);
        int Save(IStream pStm, bool fClearDirty);
    }

    public interface ISampleGrabber
    {
        int SetMediaType(AMMediaType pmt);
        int SetBufferSamples(bool bBufferThem);
        int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback);
    }

    public interface ISampleGrabberCB
    {
        int SampleCB(double SampleTime, IMediaSample pSample);
        int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
    }

    public interface IAMStreamConfig
    {
        int SetFormat(AMMediaType pmt);
        int GetFormat(out AMMediaType pmt);
        int GetNumberOfCapabilities(out int piCount, out int piSize);
        int GetStreamCaps(int iIndex, out AMMediaType ppmt, IntPtr pSCC);
    }

    public interface IAMAudioInputMixer
    {
        int put_Enable(bool fEnable);
        int get_Enable(out bool pfEnable);
        int put_Mono(bool fMono);
        int get_Mono(out bool pfMono);
        int put_MixLevel(double Level);
        int get_MixLevel(out double pLevel);
        int put_Pan(double Pan);
        int get_Pan(out double pPan);
        int put_Loudness(bool fLoudness);
        int get_Loudness(out bool pfLoudness);
        int put_Treble(double Treble);
        int get_Treble(out double pTreble);
        int get_TrebleRange(out double pRange);
        int put_Bass(double Bass);
        int get_Bass(out double pBass);
        int get_BassRange(out double pRange);
    }

    public interface IBasicAudio
    {
        int put_Volume(int lVolume);
        int get_Volume(out int plVolume);
    }

    public interface IFileSinkFilter
    {
        int SetFileName(string pszFileName, AMMediaType pmt);
        int GetCurFile(out string pszFileName, AMMediaType pmt);
    }

    public interface IFileSinkFilter2 : IFileSinkFilter
    {
    }

    public interface IAMVfwCompressDialogs
    {
        int ShowDialog(VfwCompressDialogs iDialog, IntPtr hwnd);
        int SetState(IntPtr pState, int cbState);
        int GetState(IntPtr pState, ref int pcbState);
    }

    public interface ISpecifyPropertyPages
    {
        int GetPages(out DsCAUUID pPages);
    }

    public interface IDMOWrapperFilter
    {
        int Init(Guid clsidDMO, Guid catDMO);
    }
}

namespace DirectShowLib.DMO
{
    public interface IMediaParams
    {
        int SetParam(int dwParamIndex, MPData value);
    }

    /// <summary>What the DMO wrapper calls on an effect: its input type and a flush.</summary>
    public interface IMediaObject
    {
        int SetInputType(int dwInputStreamIndex, AMMediaType pmt, DMOSetType dwFlags);
        int Flush();
    }

    /// <summary>What the DMO wrapper calls on an effect for every buffer.</summary>
    public interface IMediaObjectInPlace
    {
        int Process(int ulSize, IntPtr pData, long refTimeStart, DMOInplaceProcess dwFlags);
    }
}
