// Stand-in for DirectShow and the sound devices (library DirectShowLib): the filter graph manager.
// Builds graphs from the stand-in's filters, runs them on streaming threads and reports completion.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DirectShowLib
{
    public class FilterGraph : IFilterGraph2, IMediaControl, IMediaEvent, IMediaSeeking, IMediaFilter, IPersistStream
    {
        private const string k_rendererName = "Default DirectSound Device";

        private readonly object m_sync = new object();
        private readonly object m_control = new object();
        private readonly List<BaseFilter> m_filters = new List<BaseFilter>();
        private readonly ManualResetEvent m_stopEvent = new ManualResetEvent(false);
        private readonly Stopwatch m_clock = new Stopwatch();
        private FilterState m_state = FilterState.Stopped;
        private HashSet<BaseFilter> m_pending = new HashSet<BaseFilter>();
        private bool m_complete;
        private bool m_errorAbort;
        private bool m_clockless;
        private bool m_live;
        private long m_segmentStart;

        #region IFilterGraph2

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            BaseFilter filter = pFilter as BaseFilter;
            if (filter == null)
            {
                return HR.E_POINTER;
            }
            lock (m_sync)
            {
                string name = pName ?? filter.GetType().Name;
                int hr = HR.S_OK;
                for (int i = 1; m_filters.Any(f => f.Name == name); i++)
                {
                    name = (pName ?? filter.GetType().Name) + " " + i.ToString("0000");
                    hr = HR.VFW_S_DUPLICATE_NAME;
                }
                filter.Name = name;
                filter.Graph = this;
                m_filters.Add(filter);
                return hr;
            }
        }

        public int RemoveFilter(IBaseFilter pFilter)
        {
            BaseFilter filter = pFilter as BaseFilter;
            lock (m_sync)
            {
                if (filter == null || !m_filters.Remove(filter))
                {
                    return HR.VFW_E_NOT_FOUND;
                }
                foreach (Pin pin in filter.Pins.ToArray())
                {
                    Break(pin);
                }
                filter.Graph = null;
            }
            return HR.S_OK;
        }

        public int EnumFilters(out IEnumFilters ppEnum)
        {
            lock (m_sync)
            {
                ppEnum = new FilterEnum(m_filters.ToArray());
            }
            return HR.S_OK;
        }

        public int FindFilterByName(string pName, out IBaseFilter ppFilter)
        {
            lock (m_sync)
            {
                ppFilter = m_filters.FirstOrDefault(f => f.Name == pName);
            }
            return ppFilter == null ? HR.VFW_E_NOT_FOUND : HR.S_OK;
        }

        public int ConnectDirect(IPin ppinOut, IPin ppinIn, AMMediaType pmt)
        {
            return Link(ppinOut, ppinIn, pmt == null ? null : PinType.Of(pmt));
        }

        public int Disconnect(IPin ppin)
        {
            Pin pin = ppin as Pin;
            if (pin == null)
            {
                return HR.E_POINTER;
            }
            lock (m_sync)
            {
                if (pin.Peer == null)
                {
                    return HR.S_FALSE;
                }
                Break(pin);
            }
            return HR.S_OK;
        }

        /// <summary>
        /// Links the two pins directly, like ConnectDirect without a type. DirectShow's Connect can
        /// insert intermediate filters when the pins do not connect directly.
        /// </summary>
        public int Connect(IPin ppinOut, IPin ppinIn)
        {
            return Link(ppinOut, ppinIn, null);
        }

        /// <summary>
        /// Always adds a new renderer named Default DirectSound Device and links it straight to the
        /// pin. DirectShow's Render uses intelligent connect and can insert decoders or other
        /// filters, so a format this renderer does not accept fails here.
        /// </summary>
        public int Render(IPin ppinOut)
        {
            if (ppinOut == null)
            {
                return HR.E_POINTER;
            }
            AudioRenderer renderer = new AudioRenderer();
            AddFilter(renderer, k_rendererName);
            int hr = Link(ppinOut, renderer.FirstPin(PinDirection.Input), null);
            if (hr < 0)
            {
                RemoveFilter(renderer);
            }
            return hr;
        }

        public int RenderFile(string lpcwstrFile, string lpcwstrPlayList)
        {
            int hr = FileSource.Open(lpcwstrFile, out FileSource source);
            if (hr < 0)
            {
                return hr;
            }
            AddFilter(source, lpcwstrFile);
            return Render(source.FirstPin(PinDirection.Output));
        }

        public int AddSourceFilterForMoniker(IMoniker pMoniker, IBindCtx pCtx, string lpcwstrFilterName, out IBaseFilter ppFilter)
        {
            ppFilter = null;
            if (pMoniker == null)
            {
                return HR.E_POINTER;
            }
            Guid iid = typeof(IBaseFilter).GUID;
            pMoniker.BindToObject(pCtx, null, ref iid, out object filter);
            ppFilter = filter as IBaseFilter;
            return ppFilter == null ? HR.E_FAIL : AddFilter(ppFilter, lpcwstrFilterName);
        }

        private int Link(IPin ppinOut, IPin ppinIn, PinType given)
        {
            Pin output = ppinOut as Pin;
            Pin input = ppinIn as Pin;
            if (output == null || input == null)
            {
                return HR.E_POINTER;
            }
            if (output.Direction != PinDirection.Output || input.Direction != PinDirection.Input)
            {
                return HR.VFW_E_CANNOT_CONNECT;
            }
            lock (m_sync)
            {
                if (output.Peer != null || input.Peer != null)
                {
                    return HR.VFW_E_ALREADY_CONNECTED;
                }
                PinType type = given;
                if (type == null ? (type = output.Filter.Proposed(output)) == null : !output.Filter.CanDeliver(output, type))
                {
                    return HR.VFW_E_NO_ACCEPTABLE_TYPES;
                }
                if (!input.Filter.Accepts(input, type))
                {
                    return HR.VFW_E_NO_ACCEPTABLE_TYPES;
                }
                output.Peer = input;
                input.Peer = output;
                output.Type = type;
                input.Type = type;
                output.Filter.Connected(output);
                input.Filter.Connected(input);
            }
            return HR.S_OK;
        }

        private static void Break(Pin pin)
        {
            Pin peer = pin.Peer;
            if (peer != null)
            {
                peer.Peer = null;
                peer.Type = null;
            }
            pin.Peer = null;
            pin.Type = null;
        }

        /// <summary>The graph's filters, every filter after the filters feeding it.</summary>
        private List<BaseFilter> Order()
        {
            List<BaseFilter> order = new List<BaseFilter>();
            lock (m_sync)
            {
                foreach (BaseFilter filter in m_filters)
                {
                    Visit(filter, order);
                }
            }
            return order;
        }

        private static void Visit(BaseFilter filter, List<BaseFilter> order)
        {
            if (order.Contains(filter))
            {
                return;
            }
            foreach (Pin pin in filter.Pins.ToArray())
            {
                if (pin.Direction == PinDirection.Input && pin.Peer != null)
                {
                    Visit(pin.Peer.Filter, order);
                }
            }
            order.Add(filter);
        }

        #endregion

        #region IMediaControl, IMediaEvent

        public int Run()
        {
            lock (m_control)
            {
                List<BaseFilter> order;
                lock (m_sync)
                {
                    if (m_state == FilterState.Running)
                    {
                        return HR.S_OK;
                    }
                }
                order = Order();
                FileSource source = Source;
                lock (m_sync)
                {
                    m_complete = false;
                    m_errorAbort = false;
                    m_pending = new HashSet<BaseFilter>(order.Where(f => f.IsRenderer));
                    m_live = order.Any(f => f is CaptureFilter);
                    m_segmentStart = source == null ? 0 : source.SegmentStart;
                    m_stopEvent.Reset();
                    m_state = FilterState.Running;
                }
                try
                {
                    for (int i = order.Count - 1; i >= 0; i--)
                    {
                        order[i].Run();
                    }
                    m_clock.Restart();
                    foreach (BaseFilter filter in order)
                    {
                        filter.StartStreaming();
                    }
                }
                catch (Exception)
                {
                    Stop();
                    return HR.E_FAIL;
                }
            }
            return HR.S_OK;
        }

        /// <summary>
        /// Only marks a stopped graph as Paused, without pausing any filter, and leaves a running
        /// graph running. DirectShow pauses the graph's filters in both cases.
        /// </summary>
        public int Pause()
        {
            lock (m_control)
            {
                lock (m_sync)
                {
                    if (m_state == FilterState.Stopped)
                    {
                        m_state = FilterState.Paused;
                    }
                }
            }
            return HR.S_OK;
        }

        public int Stop()
        {
            lock (m_control)
            {
                lock (m_sync)
                {
                    if (m_state == FilterState.Stopped)
                    {
                        return HR.S_OK;
                    }
                    m_state = FilterState.Stopped;
                    m_stopEvent.Set();
                    System.Threading.Monitor.PulseAll(m_sync);
                }
                List<BaseFilter> order = Order();
                foreach (BaseFilter filter in order)
                {
                    filter.StopStreaming();
                }
                foreach (BaseFilter filter in order)
                {
                    filter.Stop();
                }
                m_clock.Stop();
            }
            return HR.S_OK;
        }

        /// <summary>
        /// Ignores msTimeout and returns the state at once. DirectShow can instead report a
        /// transition still in progress with VFW_S_STATE_INTERMEDIATE.
        /// </summary>
        public int GetState(int msTimeout, out FilterState pfs)
        {
            lock (m_sync)
            {
                pfs = m_state;
            }
            return HR.S_OK;
        }

        public int WaitForCompletion(int msTimeout, out EventCode pEvCode)
        {
            pEvCode = 0;
            lock (m_sync)
            {
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(Math.Max(0, msTimeout));
                while (m_state == FilterState.Running && !m_complete)
                {
                    int remaining = msTimeout < 0 ? -1 : (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                    if (msTimeout >= 0 && remaining <= 0)
                    {
                        return HR.E_ABORT;
                    }
                    System.Threading.Monitor.Wait(m_sync, remaining);
                }
                if (m_state != FilterState.Running)
                {
                    return HR.VFW_E_WRONG_STATE;
                }
                pEvCode = m_errorAbort ? EventCode.ErrorAbort : EventCode.Complete;
                return HR.S_OK;
            }
        }

        /// <summary>A renderer received the end of its stream.</summary>
        internal void RendererDone(BaseFilter renderer)
        {
            lock (m_sync)
            {
                if (m_state == FilterState.Running && m_pending.Remove(renderer) && m_pending.Count == 0)
                {
                    m_complete = true;
                    System.Threading.Monitor.PulseAll(m_sync);
                }
            }
        }

        /// <summary>A streaming error ends the run.</summary>
        internal void Abort()
        {
            lock (m_sync)
            {
                m_complete = true;
                m_errorAbort = true;
                System.Threading.Monitor.PulseAll(m_sync);
            }
        }

        /// <summary>Holds a file's buffer until the clock reaches it (not for live sources or without a clock).</summary>
        internal void Present(long start)
        {
            if (m_clockless || m_live)
            {
                return;
            }
            long wait = (start - m_segmentStart - m_clock.Elapsed.Ticks) / TimeSpan.TicksPerMillisecond;
            if (wait > 0)
            {
                m_stopEvent.WaitOne((int)Math.Min(wait, int.MaxValue));
            }
        }

        #endregion

        #region IMediaSeeking, IMediaFilter

        private FileSource Source
        {
            get
            {
                lock (m_sync)
                {
                    return m_filters.OfType<FileSource>().FirstOrDefault();
                }
            }
        }

        public int GetCapabilities(out AMSeekingSeekingCapabilities pCapabilities)
        {
            pCapabilities = Source == null ? AMSeekingSeekingCapabilities.None :
                AMSeekingSeekingCapabilities.CanSeekAbsolute | AMSeekingSeekingCapabilities.CanSeekForwards
                | AMSeekingSeekingCapabilities.CanSeekBackwards | AMSeekingSeekingCapabilities.CanGetCurrentPos
                | AMSeekingSeekingCapabilities.CanGetStopPos | AMSeekingSeekingCapabilities.CanGetDuration;
            return HR.S_OK;
        }

        public int SetTimeFormat(Guid pFormat)
        {
            return pFormat == TimeFormat.MediaTime ? HR.S_OK : HR.E_NOTIMPL;
        }

        public int GetDuration(out long pDuration)
        {
            FileSource source = Source;
            pDuration = source == null ? 0 : source.Duration;
            return source == null ? HR.E_NOTIMPL : HR.S_OK;
        }

        public int GetCurrentPosition(out long pCurrent)
        {
            FileSource source = Source;
            pCurrent = 0;
            if (source == null)
            {
                return HR.E_NOTIMPL;
            }
            pCurrent = source.Position;
            lock (m_sync)
            {
                if (m_state == FilterState.Running && !m_clockless)
                {
                    pCurrent = Math.Min(m_segmentStart + m_clock.Elapsed.Ticks, source.StopPosition);
                }
            }
            return HR.S_OK;
        }

        public int SetPositions(DsLong pCurrent, AMSeekingSeekingFlags dwCurrentFlags, DsLong pStop, AMSeekingSeekingFlags dwStopFlags)
        {
            FileSource source = Source;
            if (source == null)
            {
                return HR.E_NOTIMPL;
            }
            source.SetPositions(pCurrent, dwCurrentFlags, pStop, dwStopFlags);
            return HR.S_OK;
        }

        public int GetPositions(out long pCurrent, out long pStop)
        {
            GetCurrentPosition(out pCurrent);
            FileSource source = Source;
            pStop = source == null ? 0 : source.StopPosition;
            return source == null ? HR.E_NOTIMPL : HR.S_OK;
        }

        public int SetSyncSource(IReferenceClock pClock)
        {
            m_clockless = pClock == null;
            return HR.S_OK;
        }

        #endregion

        #region IPersistStream

        /// <summary>
        /// Load and Save return E_NOTIMPL here. The DirectShow filter graph manager can save and
        /// load a graph through IPersistStream.
        /// </summary>
        public int Load(IStream pStm)
        {
            return HR.E_NOTIMPL;
        }

        public int Save(IStream pStm, bool fClearDirty)
        {
            return HR.E_NOTIMPL;
        }

        #endregion
    }
}
