/*
 * Builds and reshapes DirectShow filter graphs for an audio recorder. A graph either renders a
 * source file or starts from a named audio capture device, and later steps splice filters in just
 * ahead of the audio renderer, which they find by its name. The instance methods share the graph,
 * the capture, grabber, tee and gain filter references, and the last wave format read from the
 * renderer's input pin. A create method must run first, since each one releases everything and
 * builds a fresh graph; insert methods then place filters before the renderer, and codec filters
 * hang off a free tee output. Audio buffers reach subclasses through the grabber callback, which
 * forwards to the overridable BufferCB. Static helpers probe files, enumerate capture devices with
 * their mixer settings and formats, read and write codec profile (.cdc) files naming a filter
 * chain, and show a compressor's property pages to capture its saved state.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DirectShowLib;
using DirectShowLib.DMO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged.ComHelpers;

using System.Runtime.InteropServices.ComTypes;

namespace MusicExtractor
{
    /// <summary>
    /// Implements the grabber callback so the sample grabber can call back into this object, and
    /// IDisposable so callers can drop the COM references early. Both Dispose and the finalizer end
    /// in ReleaseAllReference. An instance holds at most one graph at a time, kept in private
    /// fields together with the filters it created, and subclasses reach them through the protected
    /// properties.
    /// </summary>
    class cUSoundGraph : ISampleGrabberCB, IDisposable
    {
        #region Const

        /// <summary>
        /// MusicExtractor.Gain
        /// </summary>
        private const string k_musicExtractorGainEffect = "{5BDCF3FA-1AD0-4d5e-A005-045484891871}";
        /// <summary>
        /// Every step that splices or replaces filters finds the audio renderer by this name with
        /// FindFilterByName. The graph built by RenderFile or Render therefore has to contain a
        /// renderer under exactly this name. After ReplaceNullRenderFilter that renderer is gone,
        /// and these lookups fail.
        /// </summary>
        protected const string k_defaultRenderFilterName = "Default DirectSound Device";
        /// <summary>
        /// Name given to the renderer that ReplaceNullRenderFilter adds in place of the audio
        /// renderer.
        /// </summary>
        protected const string k_nullRendererName = "Null Renderer";
        /// <summary>
        /// Graph names under which InsertGrabberFilter, InsertInfTeeFilter and InsertGainFilter
        /// register their filters through InsertSomeFilter.
        /// </summary>
        protected const string k_sampleGrabberName = "Sample Grabber";
        protected const string k_infTeeFilterName = "Infinit Pin Tee";
        protected const string k_gainFilterName = "Gain Filter";

        /// <summary>
        /// Section names and file extension of the codec profile files. CreateCodecProfile writes a
        /// codec section with name and extension keys, and a filter section with filtercount and
        /// numbered friendlynameN, categoryN and iscompresserN keys. CreateDetectableCodecList
        /// reads them back from every file with this extension.
        /// </summary>
        protected const string k_sectionCodec = "codec";
        protected const string k_sectionFilter = "filter";
        protected const string k_codecExtention = ".cdc";
        #endregion Const

        #region Variable
        // フィルタグラフ
        private IFilterGraph2 _filterGraph;
        // サンプルグラバー
        private ISampleGrabber _sampleGrabber;
        // 入力フィルタ
        private IBaseFilter _captureFilter;
        // INFTEEフィルタ
        private IBaseFilter _infTeeFilter;
        // ゲインフィルタ
        private IDMOWrapperFilter _dmoWrapperFilter;
        // サンプルグラバーをインサートした際のwaveformat
        private WaveFormatEx _waveFormat;

        #endregion Variable

        #region System API

        /// <summary>
        /// [System.Runtime.InteropServices.DllImport]の値
        /// システムAPIの参照
        /// </summary>
        /// <param name="hwndOwner"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="lpszCaption"></param>
        /// <param name="cObjects"></param>
        /// <param name="ppUnk"></param>
        /// <param name="cPages"></param>
        /// <param name="lpPageClsID"></param>
        /// <param name="lcid"></param>
        /// <param name="dwReserved"></param>
        /// <param name="lpvReserved"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("oleaut32.dll",
             ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int OleCreatePropertyFrame(
           IntPtr hwndOwner,
           int x,
           int y,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            string lpszCaption,
           int cObjects,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref
            object ppUnk,
           int cPages,
           IntPtr lpPageClsID,
           int lcid,
           int dwReserved,
           IntPtr lpvReserved);
        #endregion

        #region finalize
        /// <summary>
        /// Fallback for instances that were never disposed: it runs ReleaseAllReference on the
        /// finalizer thread, after which every held field is null.
        /// </summary>
        ~cUSoundGraph()
        {
            ReleaseAllReference();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// [MusicExtractor.cUSoundGraph.FilterGraph]の値
        /// フィルタグラフへの参照
        /// </summary>
        protected DirectShowLib.IFilterGraph2 FilterGraph
        {
            get
            {
                return _filterGraph;
            }
        }

        /// <summary>
        /// [MusicExtractor.cUSoundGraph.CaptureFilter]の値
        /// 入力フィルタへの参照
        /// </summary>
        protected IBaseFilter CaptureFilter
        {
            get
            {
                return _captureFilter;
            }
        }
        /// <summary>
        /// [MusicExtractor.cUSoundGraph.SampleGrabber]の値
        /// サンプルグラバーへの参照
        /// </summary>
        protected ISampleGrabber SampleGrabber
        {
            get
            {
                return _sampleGrabber;
            }
        }
        /// <summary>
        /// [MusicExtractor.cUSoundGraph.InfTeeFilter]の値
        /// INFフィルタへの参照
        /// </summary>
        protected IBaseFilter InfTeeFilter
        {
            get
            {
                return _infTeeFilter;
            }
        }
        /// <summary>
        /// [MusicExtractor.cUSoundGraph.GainFilter]の値
        /// ゲインフィルタへの参照
        /// </summary>
        protected IDMOWrapperFilter GainFilter
        {
            get
            {
                return _dmoWrapperFilter;
            }
        }

        /// <summary>
        /// [MusicExtractor.cUSoundGraph.WaveFormat]の値
        /// サンプルグラバーが受取っているオーディオのフォーマット
        /// </summary>
        public WaveFormatEx WaveFormat
        {
            // Filled by CreateSourceFilter, ChangeFileQualityForPCM and SetQualityCaptureFilter
            // from the renderer's input connection. It is null until one of them has run. It keeps
            // the value read at that moment even if later insertions change what reaches the
            // renderer.
            get
            {
                return _waveFormat;
            }
        }
        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// フィルタグラフとサンプルグラバー、入力フィルタ、INFフィルタ、ゲインフィルタの参照を解消します。
        /// </summary>
        protected virtual void ReleaseAllReference()
        {
            // Releases each held interface and nulls its field, so a second call (for example
            // Dispose followed by the finalizer) finds nothing left to release. The create methods
            // call this first, so any grabber, tee or gain filter from an earlier graph is let go
            // before a new graph is built.
            if (_filterGraph != null)
            {
                ComInterfaceWrapper.ReleaseComObject(_filterGraph);
                _filterGraph = null;
            }
            if (_sampleGrabber != null)
            {
                ComInterfaceWrapper.ReleaseComObject(_sampleGrabber);
                _sampleGrabber = null;
            }
            if (_captureFilter != null)
            {
                ComInterfaceWrapper.ReleaseComObject(_captureFilter);
                _captureFilter = null;
            }
            if (_infTeeFilter != null)
            {
                ComInterfaceWrapper.ReleaseComObject(_infTeeFilter);
                _infTeeFilter = null;
            }
            if (_dmoWrapperFilter != null)
            {
                ComInterfaceWrapper.ReleaseComObject(_dmoWrapperFilter);
                _dmoWrapperFilter = null;
            }
        }

        /// <summary>
        /// フィルタグラフを作成してソースファイルを開きます。
        /// </summary>
        /// <param name="filePath">開くソースファイルのフルパス</param>
        /// <returns>成功時に【true】</returns>
        public static bool AvailableMusicFile( string filePath )
        {
            // Throwaway graph used only to see whether DirectShow can build a complete playback
            // chain for the file; it is released before the result is returned.
            IFilterGraph2 _filterGraph = new FilterGraph() as IFilterGraph2;

            int hr = _filterGraph.RenderFile(filePath, null);

            ComInterfaceWrapper.ReleaseComObject(_filterGraph);

            // Only an HRESULT of exactly zero counts as playable, so positive success codes, such
            // as those reporting a partial render, give false.
            return ( hr == 0 );
        }

        /// <summary>
        /// フィルタグラフを生成して、ソースファイルを開いた上でソースファイルの長さを取得します。
        /// </summary>
        /// <param name="filePath">開くソースファイルのフルパス</param>
        /// <returns>成功でファイルの長さ</returns>
        public static int GetDurationAsIndex( string filePath )
        {
            // Declared outside the try so that the catch can release the graph when rendering, the
            // cast or the time-format call throws.
            IFilterGraph2 _filterGraph = null;
            try
            {
                _filterGraph = new FilterGraph() as IFilterGraph2;

                int hr = _filterGraph.RenderFile(filePath, null);
                DsError.ThrowExceptionForHR(hr);

                // The graph itself answers IMediaSeeking; MediaTime makes positions and durations
                // count in 100-nanosecond units.
                IMediaSeeking _mediaSeeking = _filterGraph as IMediaSeeking;
                hr = _mediaSeeking.SetTimeFormat(TimeFormat.MediaTime);
                DsError.ThrowExceptionForHR(hr);

                // 再生長の取得 [100ナノ秒]
                Int64 duration = 0;
                _mediaSeeking.GetDuration(out duration);

                ComInterfaceWrapper.ReleaseComObject(_filterGraph);

                // Converts 100-ns units to tenths of a second. A 3-minute file reports
                // 1,800,000,000, which divided by 1,000,000 gives 1800.
                return (int)(duration / 1000000);
            }
            catch
            {
                ComInterfaceWrapper.ReleaseComObject(_filterGraph);
            }
            // Any failure, including a file DirectShow cannot render, yields 0, the same value a
            // zero-length file gives.
            return 0;
        }

        /// <summary>
        /// ファイルのシーク可能性を確認します。
        /// </summary>
        /// <param name="filePath">開くソースファイルのフルパス</param>
        /// <returns>シーク可能なら【true】</returns>
        public static bool CanMediaSeek( string filePath )
        {
            // When the DirectCutting setting is on, the file is reported as seekable without being
            // opened.
            if (Properties.Settings.Default.DirectCutting)
            {
                return true;
            }

            // Every exception inside, from rendering through positioning, is swallowed and leads
            // to the false at the end.
            try
            {
                IFilterGraph2 _filterGraph = new FilterGraph() as IFilterGraph2;

                int hr = _filterGraph.RenderFile(filePath, null);
                DsError.ThrowExceptionForHR(hr);

                IMediaSeeking _mediaSeeking = _filterGraph as IMediaSeeking;

                AMSeekingSeekingCapabilities capabilities;
                _mediaSeeking.GetCapabilities(out capabilities);
                // Absolute seeking is required; a graph that offers only other seeking
                // capabilities is reported as not seekable.
                if ((capabilities & AMSeekingSeekingCapabilities.CanSeekAbsolute) != AMSeekingSeekingCapabilities.CanSeekAbsolute)
                {
                    // do not have a seek ablylity.
                    ComInterfaceWrapper.ReleaseComObject(_filterGraph);
                    return false;
                }

                hr = _mediaSeeking.SetTimeFormat(TimeFormat.MediaTime);
                DsError.ThrowExceptionForHR(hr);

                // duration
                long filedulation = 0;
                _mediaSeeking.GetDuration(out filedulation);

                // stop time (1/2 duration)
                DsLong seeklong = new DsLong(filedulation / 2);
                // Moves only the stop position, to half the duration, and leaves the current
                // position untouched (NoPositioning).
                hr = _mediaSeeking.SetPositions(null, AMSeekingSeekingFlags.NoPositioning, seeklong, AMSeekingSeekingFlags.AbsolutePositioning);
                DsError.ThrowExceptionForHR(hr);

                // retrival current time
                long current = 0;
                long stopPos = 0;
                // Reads both positions back; only stopPos takes part in the result.
                _mediaSeeking.GetPositions(out current, out stopPos);

                ComInterfaceWrapper.ReleaseComObject(_filterGraph);

                // A graph that honoured the request reports the new stop. With a duration of
                // 600,000,000 the stop becomes 300,000,000, which differs from the duration, so
                // the result is true. If the stop was ignored, it still equals the duration and
                // the result is false. A zero duration also gives false, because half of zero is
                // zero.
                return ( filedulation != stopPos );
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// ソースファイルを開くフィルタグラフを生成する。
        /// </summary>
        /// <remarks>
        /// <para>内部リソースは全て解放されます。</para>
        /// <para>生成後変数_waveFormatにサンプルグラバーに現れるwaveFormatが収納されます。</para>
        /// </remarks>
        /// <param name="filePath">ソースファイルのパス</param>
        protected void CreateSourceFilter(string filePath)
        {
            // Starts from a clean slate: the previous graph and every filter held from it are
            // released before the new graph replaces _filterGraph.
            ReleaseAllReference();

            // フィルタグラフを作成
            _filterGraph = new FilterGraph() as IFilterGraph2;

            // Dictionaries keyed by filter name act as sets. disconnectedList ends up holding
            // every filter in the graph, and connectedList holds those on the path from the
            // renderer back to the source. Filters in the first but not the second are removed.
            Dictionary<string, string> connectedList = new Dictionary<string, string>();
            Dictionary<string, string> disconnectedList = new Dictionary<string, string>();

            // 指定されたファイルを開いた際に使われるフィルタを生成
            int hr = _filterGraph.RenderFile(filePath, null);
            // RenderFile builds the complete playback graph for every stream in the file before
            // the pruning below cuts it down to the audio path.
            DsError.ThrowExceptionForHR(hr);

            IEnumFilters enumFilters = null;
            // 現在のフィルタグラフに含まれるフィルタの列挙を取得
            hr = _filterGraph.EnumFilters(out enumFilters);
            if (hr == 0)
            {
                // 全てのフィルタをdisconnectedListに記録し、audio rendererから逆検索で見つかった
                // フィルタをconnectedListに記録して、残りのフィルタを削除する。
                // ※ しなければ、フィルタが挿入された際に、新たに10band equalizerが作成されて、バックグランドノイズが
                // 発生する

                IBaseFilter[] filters = new IBaseFilter[1];
                // Fetches one filter per call; Next returns 0 while it returned a filter and
                // something else at the end of the list.
                while (enumFilters.Next(filters.Length, filters, IntPtr.Zero) == 0)
                {
                    FilterInfo filterInfo;
                    filters[0].QueryFilterInfo(out filterInfo);

                    // The check keeps Dictionary.Add from throwing if a name comes back twice.
                    if (!disconnectedList.ContainsKey(filterInfo.achName))
                    {
                        disconnectedList.Add(filterInfo.achName, filterInfo.achName);
                    }

                    // QueryFilterInfo hands back a counted reference to the graph in pGraph, which
                    // is released here along with the filter.
                    ComInterfaceWrapper.ReleaseComObject(filters[0]);
                    ComInterfaceWrapper.ReleaseComObject(filterInfo.pGraph);
                }
            }
            ComInterfaceWrapper.ReleaseComObject(enumFilters);

            // audio rendererから逆検索
            string renderName = k_defaultRenderFilterName;
            // The walk begins at the audio renderer, so a graph without a filter named
            // k_defaultRenderFilterName makes the first FindFilterByName throw.
            connectedList.Add(renderName, renderName);

            // 逆検索
            bool reachedSource = false;
            // Each pass looks up the filter named renderName and moves renderName one step
            // upstream. If several input pins are connected, the filter behind the last one is
            // where the next pass continues. The loop ends only when an upstream filter's name
            // equals filePath.
            while (true)
            {
                IBaseFilter baseFilter = null;
                // フィルタグラフ中の指定名フィルタの参照を取得
                hr = _filterGraph.FindFilterByName(renderName, out baseFilter);
                DsError.ThrowExceptionForHR(hr);

                int cntInPin = PinCount(baseFilter, PinDirection.Input);

                for (int pinno = 0; pinno < cntInPin; pinno++)
                {
                    // baseFilterに含まれるIN方向のノードを順に取得
                    IPin inPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, pinno);

                    IPin outPin = null;
                    // フィルタグラフ中でinPinに接続されているoutPinの参照を取得
                    hr = inPin.ConnectedTo(out outPin);
                    // ConnectedTo fails for an unconnected pin; such a pin contributes nothing,
                    // and the next input pin is tried.
                    if (hr == 0)
                    {
                        PinInfo pinInfo;
                        // outPinのフィルタ情報を取得
                        outPin.QueryPinInfo(out pinInfo);

                        FilterInfo filterInfo;
                        pinInfo.filter.QueryFilterInfo(out filterInfo);

                        renderName = filterInfo.achName;
                        if (!connectedList.ContainsKey(renderName))
                        {
                            connectedList.Add(renderName, renderName);
                        }

                        // ソースファイル名のフィルタに到達したら逆検索を終了
                        if (renderName == filePath)
                        {
                            // The source filter was reached. The references from this pass are
                            // released here because the break skips the releases below, and
                            // reachedSource also ends the outer loop.
                            ComInterfaceWrapper.ReleaseComObject(pinInfo.filter);
                            ComInterfaceWrapper.ReleaseComObject(filterInfo.pGraph);
                            ComInterfaceWrapper.ReleaseComObject(inPin);
                            ComInterfaceWrapper.ReleaseComObject(outPin);
                            ComInterfaceWrapper.ReleaseComObject(baseFilter);
                            reachedSource = true;
                            break;
                        }

                        ComInterfaceWrapper.ReleaseComObject(pinInfo.filter);
                        ComInterfaceWrapper.ReleaseComObject(filterInfo.pGraph);
                    }

                    ComInterfaceWrapper.ReleaseComObject(inPin);
                    ComInterfaceWrapper.ReleaseComObject(outPin);
                }
                if (reachedSource)
                {
                    break;
                }
                // The current filter is released before the next pass looks up the new renderName.
                ComInterfaceWrapper.ReleaseComObject(baseFilter);
            }

            // 見つかったフィルタをdisconnectedListから除去
            foreach (string key in connectedList.Keys)
            {
                // After this loop, disconnectedList holds only filters that are off the
                // source-to-renderer audio path.
                disconnectedList.Remove(key);
            }

            // 切り離して削除
            foreach( string key in disconnectedList.Keys )
            {
                IBaseFilter baseFilter = null;
                // フィルタグラフ中の指定名フィルタの参照を取得
                hr = _filterGraph.FindFilterByName(key, out baseFilter);
                DsError.ThrowExceptionForHR(hr);

                // Removing a filter from the graph also breaks its pin connections, so no separate
                // Disconnect is made.
                _filterGraph.RemoveFilter(baseFilter);
                ComInterfaceWrapper.ReleaseComObject(baseFilter);
            }

            // （ffdshow_raw） と（コンバータ） と（Reclock） と （DC-Bass Source）の切り離し対策
            {
                // Pauses the graph and then waits in 100 ms slices for as long as
                // WaitForCompletion returns E_ABORT, its timeout result, before stopping the
                // graph. This runs only when the graph yields both interfaces.
                IMediaControl mediaControl = FilterGraph as IMediaControl;
                IMediaEvent mediaEvent = FilterGraph as IMediaEvent;
                if ((mediaControl != null) && (mediaEvent != null))
                {
                    EventCode evCode;

                    // フィルタグラフを一時停止状態にします。
                    hr = mediaControl.Pause();
                    DsError.ThrowExceptionForHR(hr);

                    // WaitForCompletion関数がE_ABORT（時間切れ）を返す間は、Event処理を行いながら待ちます。
                    do
                    {
                        // Processes pending window messages on this thread between waits, so the
                        // window stays responsive while the loop waits.
                        Application.DoEvents();
                        hr = mediaEvent.WaitForCompletion(100, out evCode);
                    }
                    while (hr == unchecked((int)0x80004004));

                    // フィルタグラフをストップ状態にします
                    hr = mediaControl.Stop();
                    DsError.ThrowExceptionForHR(hr);
                }
            }

            // _waveFormatに受け取りPinのメディアタイプを登録
            {
                // After pruning and the pause/stop cycle, the renderer's first input pin shows the
                // format that actually arrives there, and that format is copied into _waveFormat.
                IBaseFilter baseFilter = null;
                // フィルタグラフ中の指定名フィルタの参照を取得
                hr = _filterGraph.FindFilterByName(k_defaultRenderFilterName, out baseFilter);
                DsError.ThrowExceptionForHR(hr);
                {
                    // baseFilterに含まれるIN方向のノードを順に取得
                    IPin inPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, 0);
                    {

                        // 受け取りピンの受け取りメディアタイプを取得する
                        AMMediaType mediaType = new AMMediaType();
                        // ConnectionMediaType fills mediaType with the type negotiated on the
                        // existing connection; for an unconnected pin the call fails and the next
                        // line throws.
                        hr = inPin.ConnectionMediaType(mediaType);
                        DsError.ThrowExceptionForHR(hr);

                        _waveFormat = new WaveFormatEx();
                        // Copies the format block, read as a WaveFormatEx, into a managed object.
                        Marshal.PtrToStructure(mediaType.formatPtr, _waveFormat);

                        ComInterfaceWrapper.ReleaseComObject(inPin);
                        ComInterfaceWrapper.ReleaseComObject(baseFilter);
                    }
                }
            }
        }


        /// <summary>
        /// フィルタグラフ中のInput  Pin:Device Output Pin -> Input Pin:Null renderer  に接続されている箇所の接続を外して、
        /// _WaveFormatのチャンネル数、サンプリング周波数、分解能のメディアタイプ状態（ffdshow等に通常は拒否される状態）で
        /// 再接続します。
        /// </summary>
        /// <remarks>
        /// <para>フィルタグラフ中のフィルタの接続状態をProperty画面によるコーデック設定以前の状態（ffdshow等が挿入されていない状
        /// 態）に変更して、更に再接続します。</para>
        /// <para>ffdshowは、PCMデータ以外のnChannels<>2 or wBitsPerSample<>16 or nSamplesPerSec=22KHz以下のメディアタイプでオー
        /// ディオデータを受け取ると、予期しない動作を起こします。</para>
        /// <para>あえて汚れた事をしているので、ffdshowをセットアップしていない環境では動作しない可能性もあります。</para>
        /// <para>この汚れも、サンプルグラバーの直ぐ後にrendererの直ぐ前にこれらのフィルタを挿入する為に必要なだけです。</para>
        /// <para>本処理後は、"MPEG-1 Video Encoder" 等が自動挿入されますが、NullRenderererは無くなり再挿入が必要になります。</para>
        /// <para>又、VIDEOレンダラを削除してしまうので、動画再生も不可になります。</para>
        /// <para>関数の実装を修正する事で、ffdshowなどが無い処理では、受け取りメディアタイプと切り出しメディアタイプが違う時は
        /// フィルタグラフ内にデコーダを挿入するように修正できます。（再スキャン実装と参照メソッド群は用意済）</para>
        /// <para>ホスト型コーデック対応用に用意された処理で、今は役割が無くなっています。</para>
        /// </remarks>
        protected void ChangeFileQualityForPCM()
        {
            // Works only while the default audio renderer is still in the graph, since the pin is
            // found through that name.
            IBaseFilter baseFilter = null;
            // フィルタグラフ中の指定名フィルタの参照を取得
            int hr = _filterGraph.FindFilterByName(k_defaultRenderFilterName, out baseFilter);
            DsError.ThrowExceptionForHR(hr);

            // baseFilterに含まれるIN方向のノードを順に取得
            IPin inputPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, 0);

            // 受け取りピンの受け取りメディアタイプを取得する
            AMMediaType mediaType = new AMMediaType();
            hr = inputPin.ConnectionMediaType(mediaType);

            DsError.ThrowExceptionForHR(hr);

            // The renderer's current format is read first and stays in _waveFormat whether or not
            // a reconnection follows.
            _waveFormat = new WaveFormatEx();
            Marshal.PtrToStructure(mediaType.formatPtr, _waveFormat);

            // 受け取りメディアタイプが、PCMではなく、CD品質ではない時
            if (mediaType.subType != MediaSubType.PCM ||
                _waveFormat.wFormatTag != 1 ||
                _waveFormat.nChannels != 2 ||
                _waveFormat.wBitsPerSample != 16)
            {
                // rendererに繋がっている親方向のpinを取得
                IPin parentPin = null;
                // Reached when the connection is anything other than PCM with tag 1, 2 channels
                // and 16 bits. The sample rate is not checked, so a 48000 Hz stereo 16-bit PCM
                // stream is left as it is.
                hr = inputPin.ConnectedTo(out parentPin);
                DsError.ThrowExceptionForHR(hr);

                // 接続を切る
                hr = _filterGraph.Disconnect(parentPin);
                DsError.ThrowExceptionForHR(hr);

                // Both ends are disconnected, so the two pins are free for the ConnectDirect
                // below.
                hr = _filterGraph.Disconnect(inputPin);
                DsError.ThrowExceptionForHR(hr);

                // キーアドレスにメディアタイプPCM波を設定
                mediaType.majorType = MediaType.Audio;
                mediaType.subType = MediaSubType.PCM;
                _waveFormat.wFormatTag = 1;
                _waveFormat.nChannels = 2;
                _waveFormat.wBitsPerSample = 16;
                // Derives the block size and byte rate from the forced values while keeping the
                // original sample rate. At 44100 Hz, nBlockAlign = 2 * (16 / 8) = 4 and
                // nAvgBytesPerSec = 44100 * 4 = 176400.
                _waveFormat.nBlockAlign = (short)(_waveFormat.nChannels * (_waveFormat.wBitsPerSample / 8));
                _waveFormat.nAvgBytesPerSec = _waveFormat.nSamplesPerSec * _waveFormat.nBlockAlign;
                // Overwrites the existing format block in place, so the reconnect offers the
                // edited header with the original sample rate.
                Marshal.StructureToPtr(_waveFormat, mediaType.formatPtr, true);

                // ポイントのメディアタイプを設定
                // ホスト型は、サンプルグラバーが受け取ったメディアタイプのままだとffdshowが禁止ルールでエラーになる。
                // ホスト型コーデック（BE-AAC、ESP-MP3等）を用いる場合、サンプルグラバをnullrendererの前ではなく、ホスト型の
                // 後に挿入すれば、ffdshowは自分の正式な親では無いとみなしてホスト側との直接のやりとりとしてくれるらしい
                hr = _filterGraph.ConnectDirect(parentPin, inputPin, mediaType);
                // ConnectDirect insists on this exact media type and inserts no converters. If the
                // upstream pin cannot deliver stereo 16-bit PCM, the call fails and throws.
                DsError.ThrowExceptionForHR(hr);

                // parentPin exists only in the reconnect branch, so it is released here; the
                // renderer and its pin are released on both paths.
                ComInterfaceWrapper.ReleaseComObject(parentPin);
            }

            ComInterfaceWrapper.ReleaseComObject(inputPin);
            ComInterfaceWrapper.ReleaseComObject(baseFilter);
        }

        /// <summary>
        /// フィルタグラフを作成し、指定の入力フィルタを生成します。
        /// </summary>
        /// <param name="deviceName"></param>
        protected void CreateCaptureFilter(string deviceName)
        {
            int hr = 0;

            // Like CreateSourceFilter, it releases the previous graph and its filters before
            // creating a new one.
            ReleaseAllReference();

            // フィルタグラフをクリア
            _filterGraph = new FilterGraph() as IFilterGraph2;

            // 入力フィルタを作成
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);
            // Devices are matched by exact friendly name, and the first match wins. With no match,
            // _captureFilter stays null and the new graph stays empty.
            foreach (DsDevice dev in devices)
            {

                if (dev.Name == deviceName)
                {
                    // 名前付きのフィルタグラフへキャプチャフィルタを追加
                    hr = _filterGraph.AddSourceFilterForMoniker(dev.Mon, null, dev.Name, out _captureFilter);
                    // AddSourceFilterForMoniker creates the device filter from its moniker and
                    // adds it to the graph under the device's friendly name.
                    DsError.ThrowExceptionForHR(hr);
                    break;
                }
            }
        }

        /// <summary>
        /// 入力フィルタの出力品質を設定します
        /// </summary>
        /// <param name="quality">出力品質</param>
        protected void SetQualityCaptureFilter(cUQuality quality)
        {
            int hr = 0;
            // The capture filter's first output pin carries the format set here and is the pin
            // rendered below, so CreateCaptureFilter must have found a device first.
            IPin inPin = DsFindPin.ByDirection(_captureFilter, PinDirection.Output, 0);
            {
                IAMStreamConfig config = inPin as IAMStreamConfig;
                // A pin without IAMStreamConfig keeps the device's current format and is rendered
                // unchanged.
                if (config != null)
                {
                    AMMediaType mediaType = new AMMediaType();
                    // GetFormat returns the pin's current type, and its format block is reused so
                    // that only the WaveFormatEx fields change.
                    config.GetFormat(out mediaType);

                    WaveFormatEx wfx = new WaveFormatEx();
                    Marshal.PtrToStructure(mediaType.formatPtr, wfx);

                    // The values come straight from the chosen cUQuality. CreateQualityList fills
                    // these from the formats the pin itself reported, so a quality from that list
                    // matches one the pin listed.
                    wfx.nChannels = (short)quality.Channels;
                    wfx.nSamplesPerSec = (int)quality.SamplesPerSec;
                    wfx.wBitsPerSample = (short)quality.BitsPerSample;
                    wfx.nBlockAlign = (short)quality.BlockAlign;
                    wfx.nAvgBytesPerSec = (int)quality.AvgBytesPerSec;
                    wfx.wFormatTag = (short)quality.FormatTag;
                    // cbSize 0 marks a plain header with no extra bytes after the WaveFormatEx
                    // fields.
                    wfx.cbSize = 0;
                    Marshal.StructureToPtr(wfx, mediaType.formatPtr, true);

                    // SetFormat has to come before Render, because the pin's format is negotiated
                    // when the connection is made.
                    hr = config.SetFormat(mediaType);
                    DsError.ThrowExceptionForHR(hr);

                    mediaType = null;
                }
            }

            // Render lets DirectShow build the downstream chain to an audio renderer. Its result
            // is not checked here; the lookup by renderer name below throws if no such renderer
            // was added.
            _filterGraph.Render(inPin);

            ComInterfaceWrapper.ReleaseComObject(inPin);

            IBaseFilter baseFilter = null;
            // フィルタグラフ中の指定名フィルタの参照を取得
            hr = _filterGraph.FindFilterByName(k_defaultRenderFilterName, out baseFilter);
            DsError.ThrowExceptionForHR(hr);

            // baseFilterに含まれるIN方向のノードを順に取得
            IPin renderInPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, 0);

            // 受け取りピンの受け取りメディアタイプを取得する
            AMMediaType renderMediaType = new AMMediaType();
            hr = renderInPin.ConnectionMediaType(renderMediaType);
            DsError.ThrowExceptionForHR(hr);

            // The negotiated renderer-side format becomes _waveFormat. It can differ from the
            // capture format set above if Render placed converters in between.
            _waveFormat = new WaveFormatEx();
            Marshal.PtrToStructure(renderMediaType.formatPtr, _waveFormat);

            ComInterfaceWrapper.ReleaseComObject(renderInPin);
            ComInterfaceWrapper.ReleaseComObject(baseFilter);
        }

        /// <summary>
        /// サンプルグラバーを生成して、フィルタグラフ内のrendererの手前に挿入します。
        /// </summary>
        /// <remarks>
        /// 受け取りメディアタイプは、【SubType = PCM / FormatType = WavrFormatEx】に設定されます。
        /// </remarks>
        protected void InsertGrabberFilter()
        {
            // A new grabber is created on each call and joins the graph just ahead of the
            // renderer.
            _sampleGrabber = new SampleGrabber() as ISampleGrabber;

            // ArbitraryStep処理ではReConnectが行われて、エフェクタ等が禁止ルールに反する場合に不安定になる
            // 受け取りメディアタイプをPCMに設定してのみ、コールバックを作動する仕様の為にはSetMediaType実行必須
            AMMediaType mediaType = new AMMediaType();
            // Only major type, subtype and format type are given, with no format block. The
            // grabber therefore accepts PCM audio with a WaveFormatEx header at any rate, channel
            // count or bit depth.
            mediaType.majorType = MediaType.Audio;
            mediaType.subType = MediaSubType.PCM;
            mediaType.formatType = FormatType.WaveEx;
            int hr = _sampleGrabber.SetMediaType(mediaType);
            DsError.ThrowExceptionForHR(hr);

            mediaType = null;

            // The second argument 1 selects BufferCB. The grabber passes a pointer and a length
            // for each sample to ISampleGrabberCB.BufferCB, which forwards to the virtual
            // BufferCB.
            hr = _sampleGrabber.SetCallback(this, 1);
            DsError.ThrowExceptionForHR(hr);

            // Comes after SetMediaType because the type restriction takes effect when the
            // grabber's input pin is connected inside InsertSomeFilter.
            InsertSomeFilter(_sampleGrabber as IBaseFilter, k_sampleGrabberName);

            // With buffering on, the grabber also keeps a copy of the latest sample, in addition
            // to making the callback.
            _sampleGrabber.SetBufferSamples(true);
        }

        /// <summary>
        /// INFフィルタを生成して、フィルタグラフ内のrendererの手前に挿入します。
        /// </summary>
        protected void InsertInfTeeFilter()
        {
            // The tee duplicates its input on its output pins; AddFilterByCodec later takes the
            // first unconnected output pin it finds on this tee.
            _infTeeFilter = new InfTee() as IBaseFilter;
            InsertSomeFilter(_infTeeFilter, k_infTeeFilterName);
        }

        /// <summary>
        /// ゲインフィルタを生成して、フィルタグラフ内のrendererの手前に挿入します。
        /// </summary>
        protected void InsertGainFilter()
        {
            // The gain effect is optional: if its DMO cannot be initialised, nothing is inserted
            // and _dmoWrapperFilter stays null.
            if (IsGainFilterExist())
            {
                // The DMO is wrapped so it can act as an ordinary DirectShow filter; Init loads
                // the effect by its class id in the audio effect category.
                _dmoWrapperFilter = new DMOWrapperFilter() as IDMOWrapperFilter;
                int hr = _dmoWrapperFilter.Init(new Guid(k_musicExtractorGainEffect),
                                                DMOCategory.AudioEffect);
                DMOError.ThrowExceptionForHR(hr);

                // The order of insert calls decides the order of filters, since each one lands
                // directly before the renderer. Calling InsertGrabberFilter and then
                // InsertGainFilter gives source, grabber, gain filter, renderer.
                InsertSomeFilter(_dmoWrapperFilter as IBaseFilter, k_gainFilterName);
            }
        }

        /// <summary>
        /// フィルタグラフ中の【Default DirectSound Device】を、【Null Renderer】に置き換えて再接続します。
        /// </summary>
        protected void ReplaceNullRenderFilter()
        {
            // Needs the default audio renderer to be in the graph. Afterwards it is gone, so
            // InsertSomeFilter and the other lookups by that name must run before this method.
            IBaseFilter baseFilter = null;
            // フィルタグラフ中の指定名フィルタの参照を取得
            int hr = _filterGraph.FindFilterByName(k_defaultRenderFilterName, out baseFilter);
            DsError.ThrowExceptionForHR(hr);

            // baseFilterに含まれるIN方向のノードを順に取得
            IPin inputPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, 0);

            // rendererに繋がっている親方向のpinを取得
            IPin parentPin = null;
            // parentPin is the output that fed the renderer; it is kept across the removal and
            // reconnected to the null renderer.
            hr = inputPin.ConnectedTo(out parentPin);
            DsError.ThrowExceptionForHR(hr);

            // 接続を切る
            hr = _filterGraph.Disconnect(parentPin);
            DsError.ThrowExceptionForHR(hr);

            hr = _filterGraph.Disconnect(inputPin);
            DsError.ThrowExceptionForHR(hr);

            // rendererをグラフから除去
            hr = _filterGraph.RemoveFilter(baseFilter);
            // Once the renderer is removed, nothing plays through the sound device; the stream now
            // ends in the null renderer added below.
            DsError.ThrowExceptionForHR(hr);

            ComInterfaceWrapper.ReleaseComObject(inputPin);
            ComInterfaceWrapper.ReleaseComObject(baseFilter);

            // nullrendererを作成し、グラフに登録します。
            baseFilter = new NullRenderer() as IBaseFilter;
            // The null renderer accepts samples and discards them, so upstream filters such as the
            // grabber keep receiving data with no audible output.
            hr = _filterGraph.AddFilter(baseFilter, k_nullRendererName);
            DsError.ThrowExceptionForHR(hr);

            // 親のpinに nullrendererのピンを繋げます。
            inputPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, 0);
            // Connect, unlike ConnectDirect, may add converter filters between the two pins if
            // they do not agree on a type.
            hr = _filterGraph.Connect(parentPin, inputPin);
            DsError.ThrowExceptionForHR(hr);

            // pinとフィルタの参照を解放して終了です。
            ComInterfaceWrapper.ReleaseComObject(parentPin);
            ComInterfaceWrapper.ReleaseComObject(inputPin);
            ComInterfaceWrapper.ReleaseComObject(baseFilter);
        }

        /// <summary>
        /// ホスト型コーデックをフィルタグラフに挿入します。
        /// </summary>
        /// <param name="codec">ホスト型コーデック</param>
        protected void AddFilterByCodec(cUCodec codec)
        {
            // Appends a codec chain to a spare output of the tee filter, so InsertInfTeeFilter
            // must have run first. Each entry in codec.Filters is created, added under its
            // friendly name and connected from the previous output. The list must therefore run
            // from the first filter after the tee to the final one.
            int hr = 0;

            IPin lastPin = null;
            IPin nextPin = null;
            IBaseFilter baseFilter = null;

            int cntOutPin = PinCount(_infTeeFilter, PinDirection.Output);
            for (int pinno = 0; pinno < cntOutPin; pinno++)
            {
                // INFフィルタに含まれるOUT方向のノードを順に取得し、未接続のものを探す
                lastPin = DsFindPin.ByDirection(_infTeeFilter, PinDirection.Output, pinno);

                IPin checkPin = null;
                // ConnectedTo fails on a free pin, and that pin stays in lastPin as the start of
                // the chain. Connected pins and their partners are released, and the search goes
                // on.
                if (lastPin.ConnectedTo(out checkPin) != 0)
                {
                    break;
                }
                ComInterfaceWrapper.ReleaseComObject(checkPin);
                ComInterfaceWrapper.ReleaseComObject(lastPin);
            }

            for (int index = 0; index < codec.Filters.Count; index++)
            {
                cUFilter filter = codec.Filters[index];

                // フィルターを作成して追加して接続する
                baseFilter = CreateFilter(filter.Category, filter.FriendlyName);
                // The filter is looked up by the same category and friendly name pair that the
                // codec profile stores.
                hr = _filterGraph.AddFilter(baseFilter, filter.FriendlyName);
                DsError.ThrowExceptionForHR(hr);

                nextPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, 0);
                // Connect may insert intermediate filters to make the previous output and this
                // filter's first input agree.
                hr = _filterGraph.Connect(lastPin, nextPin);
                DsError.ThrowExceptionForHR(hr);

                // プロパティを設定
                if (filter.IsCompresser)
                {
                    // Saved compressor state is restored after connecting. Filters with
                    // IPersistStream load the bytes through cUCodecStream; others that offer VfW
                    // compressor dialogs get them through SetState. A null CodecQuality leaves the
                    // filter at its defaults.
                    IPersistStream stream = baseFilter as IPersistStream;
                    if (stream != null)
                    {
                        if (codec.CodecQuality != null)
                        {
                            cUCodecStream setting = new cUCodecStream(codec.CodecQuality);
                            stream.Load(setting);
                        }
                    }
                    else
                    {
                        IAMVfwCompressDialogs compressDialogs = baseFilter as IAMVfwCompressDialogs;
                        if (compressDialogs != null && codec.CodecQuality != null)
                        {
                            // SetState takes an unmanaged buffer, so the bytes are copied into
                            // task memory, which is freed right after the call.
                            IntPtr pIn = Marshal.AllocCoTaskMem(codec.CodecQuality.Length);
                            Marshal.Copy(codec.CodecQuality, 0, pIn, codec.CodecQuality.Length);
                            compressDialogs.SetState(pIn, codec.CodecQuality.Length);
                            Marshal.FreeCoTaskMem(pIn);
                        }
                    }
                }

                ComInterfaceWrapper.ReleaseComObject(lastPin);
                ComInterfaceWrapper.ReleaseComObject(nextPin);
                // The new filter's first output pin becomes lastPin, the starting point for the
                // next filter in the list.
                lastPin = DsFindPin.ByDirection(baseFilter, PinDirection.Output, 0);

                // The graph keeps its own reference to the added filter, so releasing the local
                // one leaves the filter in the graph.
                ComInterfaceWrapper.ReleaseComObject(baseFilter);
            }
            ComInterfaceWrapper.ReleaseComObject(lastPin);
        }

        /// <summary>
        /// 指定のファイル名をファイルシンク(最終的な書き出しを行うフィルタ)に登録します。
        /// </summary>
        /// <remarks>
        /// ファイルシンクフィルタは、フィルタグラフ中のIFileSinkFilter2(IFileSinkFilter)インターフェースを
        /// もつフィルタとして定義しています。
        /// </remarks>
        /// <param name="fileName">ファイル名</param>
        protected void SetOutputFileName(string fileName)
        {
            // MusicExtractorのフィルタグラフはWriteFileフィルタが最下流なのでそれを想定した処理

            IEnumFilters enumFilters = null;
            IFileSinkFilter2 fileSinkFilter = null;
            IBaseFilter[] filters = new IBaseFilter[1];

            int hr = 0;
            // 現在のフィルタグラフに含まれるフィルタの列挙を取得
            hr = _filterGraph.EnumFilters(out enumFilters);
            if (hr == 0)
            {
                // 列挙の先頭から走査して、最初に見つかったIFileSinkFilter2を取得
                while (enumFilters.Next(filters.Length, filters, IntPtr.Zero) == 0)
                {
                    // The writer is found by interface, not by name: the first filter in
                    // enumeration order that implements IFileSinkFilter2 is used.
                    fileSinkFilter = filters[0] as IFileSinkFilter2;
                    if (fileSinkFilter != null)
                    {
                        // The matching filter is kept; filters[0] and fileSinkFilter both refer to
                        // it, and both are released at the end.
                        break;
                    }
                    ComInterfaceWrapper.ReleaseComObject(filters[0]);
                }
                ComInterfaceWrapper.ReleaseComObject(enumFilters);
            }

            // 書き込みメディアタイプを定義するものだが。
            AMMediaType mediaType = new AMMediaType();
            string fName = string.Empty;
            // 現在のメディアタイプを取得
            hr = fileSinkFilter.GetCurFile(out fName, mediaType);
            // The current media type is read so that SetFileName can pass it back unchanged; only
            // the file name is replaced.
            DsError.ThrowExceptionForHR(hr);

            // ファイル名を指定のファイル名で再登録します。
            hr = fileSinkFilter.SetFileName(fileName, mediaType);
            DsError.ThrowExceptionForHR(hr);

            ComInterfaceWrapper.ReleaseComObject(filters[0]);
            ComInterfaceWrapper.ReleaseComObject(fileSinkFilter);
        }

        /// <summary>
        /// MAINと各Pinのミキサー値を入力フィルタに設定します。
        /// </summary>
        /// <param name="device">録音用デバイスの情報</param>
        public void SetInputPinValue(cUDevice device, bool copy)
        {
            // Without a capture filter (CreateCaptureFilter not called, or no device matched),
            // nothing is changed.
            if (_captureFilter != null)
            {
                IAMAudioInputMixer mixer = null;

                // AMCaptureEngine.exe を起動して確認すると賢くピンを選択する事が出来る。デバイス依存が大きいような感じがした。
                int cntInPin = PinCount(_captureFilter, PinDirection.Input);
                // Per-pin mixers are set first and the filter-level mixer last, so on devices
                // where both exist, the filter-level values are written afterwards.
                for (int pinno = 0; pinno < cntInPin; pinno++)
                {
                    // baseFilterに含まれるIN方向のノードを順に取得
                    IPin inPin = DsFindPin.ByDirection(_captureFilter, PinDirection.Input, pinno);

                    // Only input pins that expose IAMAudioInputMixer are configured; others are
                    // skipped.
                    mixer = inPin as IAMAudioInputMixer;
                    if (mixer != null)
                    {
                        string id;
                        // The pin id is the key into device.InputPins, which CreateInputList
                        // filled with the same ids. An id missing from that dictionary throws
                        // KeyNotFoundException.
                        inPin.QueryId(out id);

                        cUInputPin defInput = device.InputPins[id];
                        cUInput setInput = defInput.PinInput;
                        // copy picks the second stored value set, PinInputCopy, instead of
                        // PinInput; CreateInputList starts both with the same values.
                        if (copy)
                        {
                            setInput = defInput.PinInputCopy;
                        }

                        // Only the pin whose id equals device.CurrentInputPin is enabled, and
                        // every other mixer pin is disabled; this selects the recording source.
                        mixer.put_Enable(id == device.CurrentInputPin);
                        // Each setting is written only where the matching get call succeeded
                        // during discovery, so a pin that failed get_Pan never receives put_Pan.
                        if (defInput.InputAvailable.MixLevelAvailable)
                        {
                            mixer.put_MixLevel(setInput.MixLevel);
                        }
                        if (defInput.InputAvailable.PanAvailable)
                        {
                            mixer.put_Pan(setInput.Pan);
                        }
                        if (defInput.InputAvailable.TrebleAvailable)
                        {
                            mixer.put_Treble(setInput.Treble);
                        }
                        if (defInput.InputAvailable.BassAvailable)
                        {
                            mixer.put_Bass(setInput.Bass);
                        }
                        if (defInput.InputAvailable.MonoAvailable)
                        {
                            mixer.put_Mono(setInput.Mono);
                        }
                        if (defInput.InputAvailable.LoudnessAvailable)
                        {
                            mixer.put_Loudness(setInput.Loudness);
                        }

                        ComInterfaceWrapper.ReleaseComObject(mixer);
                    }

                    ComInterfaceWrapper.ReleaseComObject(inPin);
                }

                // The filter itself may also expose a mixer. It receives the MainInput values, or
                // MainInputCopy when copy is true, limited to the settings flagged in
                // MainInputAvailable.
                mixer = _captureFilter as IAMAudioInputMixer;
                if (mixer != null)
                {
                    // mixerとして受かったが、それがメインミキサーか、Pin側かは不明（メインミキサーが勝ち）
                    cUInput setInput = device.MainInput;
                    if (copy)
                    {
                        setInput = device.MainInputCopy;
                    }
                    if (device.MainInputAvailable.MixLevelAvailable)
                    {
                        mixer.put_MixLevel(setInput.MixLevel);
                    }
                    if (device.MainInputAvailable.PanAvailable)
                    {
                        mixer.put_Pan(setInput.Pan);
                    }
                    if (device.MainInputAvailable.TrebleAvailable)
                    {
                        mixer.put_Treble(setInput.Treble);
                    }
                    if (device.MainInputAvailable.BassAvailable)
                    {
                        mixer.put_Bass(setInput.Bass);
                    }
                    if (device.MainInputAvailable.MonoAvailable)
                    {
                        mixer.put_Mono(setInput.Mono);
                    }
                    if (device.MainInputAvailable.LoudnessAvailable)
                    {
                        mixer.put_Loudness(setInput.Loudness);
                    }
                }
            }
        }

        /// <summary>
        /// Hook for subclasses that receives each buffer the grabber passes through
        /// ISampleGrabberCB.BufferCB, with its sample time, pointer and byte length. The base
        /// version ignores the data and returns 0.
        /// </summary>
        protected virtual int BufferCB( double sampleTime, IntPtr pBuffer, int bufferLen )
        {
            return 0;
        }
        #endregion メソッド

        #region 内部共通メソッド
        /// <summary>
        /// フィルタグラフ中のsomeFilterを、renderの手前に挿入します。
        /// </summary>
        /// <remarks>
        /// <para>フィルタグラフから"Default DirectSound Device"を見つけ出し、
        /// "Default DirectSound Device"が受け取っている出力ピンとの間にsomeFilterを挿入する。</para>
        /// </remarks>
        /// <param name="someFilter"></param>
        /// <param name="filterName"></param>
        protected void InsertSomeFilter(IBaseFilter someFilter, string filterName)
        {
            // Splices someFilter between the audio renderer and whatever currently feeds it. The
            // renderer's upstream output connects to the new filter's first input, and the new
            // filter's first output connects to the renderer. Repeated calls stack filters, with
            // the newest one directly before the renderer.
            IBaseFilter baseFilter = null;
            // フィルタグラフ中の指定名フィルタの参照を取得
            int hr = _filterGraph.FindFilterByName(k_defaultRenderFilterName, out baseFilter);
            DsError.ThrowExceptionForHR(hr);

            // baseFilterに含まれるIN方向のノードを順に取得
            IPin renderInPin = DsFindPin.ByDirection(baseFilter, PinDirection.Input, 0);

            // rendererに繋がっている親方向のpinを取得
            IPin inPin = null;
            hr = renderInPin.ConnectedTo(out inPin);
            DsError.ThrowExceptionForHR(hr);

            // 接続を切る
            hr = _filterGraph.Disconnect(renderInPin);
            // Each side of the link is disconnected with its own call before the filter is put in
            // between.
            DsError.ThrowExceptionForHR(hr);

            hr = _filterGraph.Disconnect(inPin);
            DsError.ThrowExceptionForHR(hr);

            // someFilterを直前に挿入して、接続する
            hr = _filterGraph.AddFilter(someFilter, filterName);
            // The filter has to be in the graph before its pins can be connected; filterName
            // becomes its graph name.
            DsError.ThrowExceptionForHR(hr);

            IPin inSomeFilterPin = DsFindPin.ByDirection(someFilter, PinDirection.Input, 0);
            IPin outSomeFilterPin = DsFindPin.ByDirection(someFilter, PinDirection.Output, 0);

            // Connect may add converters on either side if the types do not match directly.
            hr = _filterGraph.Connect(inPin, inSomeFilterPin);
            DsError.ThrowExceptionForHR(hr);

            hr = _filterGraph.Connect(outSomeFilterPin, renderInPin);
            DsError.ThrowExceptionForHR(hr);


            // The graph holds the filters, so only the local pin and filter references taken in
            // this method are released.
            ComInterfaceWrapper.ReleaseComObject(renderInPin);
            ComInterfaceWrapper.ReleaseComObject(inPin);
            ComInterfaceWrapper.ReleaseComObject(inSomeFilterPin);
            ComInterfaceWrapper.ReleaseComObject(outSomeFilterPin);
            ComInterfaceWrapper.ReleaseComObject(baseFilter);
        }

        /// <summary>
        /// 引数で指定されたIBaseFilterインスタンスの、指定方向Pin（PinDirection.Input か PinDirection.Output）
        /// の数を返す。
        /// </summary>
        /// <param name="targetFilter">目的IBaseFilterインスタンス</param>
        /// <param name="pd">Pinの方向</param>
        /// <returns> 指定方向の端子数</returns>
        protected static int PinCount(IBaseFilter targetFilter, PinDirection pd)
        {
            // Counts by enumerating every pin and comparing directions, since
            // DsFindPin.ByDirection works by index and gives no count. Callers use the result as
            // the upper bound of their index loops.
            int count = 0;

            IEnumPins enumPins = null;
            int hr = targetFilter.EnumPins(out enumPins);
            DsError.ThrowExceptionForHR(hr);

            IPin[] _pins = new IPin[1];
            while (enumPins.Next(_pins.Length, _pins, IntPtr.Zero) == 0)
            {
                PinDirection direction;

                hr = _pins[0].QueryDirection(out direction);
                DsError.ThrowExceptionForHR(hr);

                if (direction == pd)
                {
                    count++;
                }
                ComInterfaceWrapper.ReleaseComObject(_pins[0]);
            }
            ComInterfaceWrapper.ReleaseComObject(enumPins);

            return count;
        }

        /// <summary>
        /// 指定のカテゴリと名称のIBaseFilterインスタンスを作成して、返す
        /// </summary>
        /// <param name="category">フィルタのカテゴリ</param>
        /// <param name="friendlyname">フィルタの名称</param>
        /// <returns>目的フィルタのインスタンスIBaseFilter</returns>
        protected static IBaseFilter CreateFilter(Guid category, string friendlyname)
        {
            // Returns a new instance of the first device in the category whose friendly name
            // matches exactly. It returns null when no device matches or the bound object is not
            // an IBaseFilter.
            object source = null;
            Guid iid = typeof(IBaseFilter).GUID;

            DsDevice[] devices = DsDevice.GetDevicesOfCat(category);
            foreach (DsDevice device in devices)
            {
                if (device.Name == friendlyname)
                {
                    // Binding the moniker creates the filter object itself, not yet added to any
                    // graph.
                    device.Mon.BindToObject(null, null, ref iid, out source);
                    break;
                }
            }

            return (source as IBaseFilter);
        }

        /// <summary>
        /// 指定した名称の録音デバイス情報を返します
        /// </summary>
        /// <param name="devName">録音デバイスの名称</param>
        /// <returns></returns>
        protected static DsDevice GetCaptureDevice(string devName)
        {
            // キャプチャデバイスリストを取得
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);
            // Linear search over the current device list; null when no device has the name.
            foreach (DsDevice dev in devices)
            {
                if (dev.Name == devName)
                {
                    return dev;
                }
            }
            return null;
        }
        #endregion 内部共通メソッド

        #region 静的メソッド
        /// <summary>
        /// INPUT PINの一時的なMAIN/PINの値を保持したDICTIONARYをリストアップします。
        /// </summary>
        /// <remarks>
        /// 初期値＝利用可能デバイス値の設定で使われます。
        /// </remarks>
        /// <returns> デバイス設定DICTIONARY</returns>
        public static Dictionary<string, cUDevice> CreateDetectableDeviceList()
        {
            // Returns whatever was collected before any failure, because the catch swallows
            // exceptions. A device that throws ends the scan, and later devices are missing. A
            // repeated device name throws in Add and ends the scan the same way.
            Dictionary<string, cUDevice> deviceList = new Dictionary<string, cUDevice>();

            try
            {
                // A scratch graph in which each device filter is created for probing.
                IFilterGraph2 pGraph = new FilterGraph() as IFilterGraph2;

                // 総入力欄を走査して、リストを作る。
                DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);
                foreach (DsDevice device in devices)
                {
                    IBaseFilter baseFilter = null;

                    // フィルタ作成
                    int hr = pGraph.AddSourceFilterForMoniker(device.Mon, null, device.Name, out baseFilter);
                    DsError.ThrowExceptionForHR(hr);

                    // Devices whose filter has no IAMAudioInputMixer are not listed at all.
                    IAMAudioInputMixer mixer = baseFilter as IAMAudioInputMixer;
                    if (mixer != null)
                    {
                        // 入力値リストを作る。
                        cUDevice element = new cUDevice();
                        element.InputPins = CreateInputList(baseFilter);

                        // 先頭のINPUT PINをデフォルトにする。
                        foreach (cUInputPin pinElement in element.InputPins.Values)
                        {
                            // The first entry the dictionary enumerates becomes the selected pin;
                            // with no mixer pins, CurrentInputPin stays unset.
                            element.CurrentInputPin = pinElement.Name;
                            break;
                        }

                        // INPUT PIN連動した品質リストを作る。
                        // createQualityList関数で作っている
                        element.Qualities = CreateQualityList(baseFilter);

                        // 先頭の品質をデフォルトにする。
                        foreach (cUQuality qualityElement in element.Qualities.Values)
                        {
                            // The same rule picks the default quality: the first entry enumerated,
                            // or none if the list is empty.
                            element.CurrentQuality = qualityElement.Name;
                            break;
                        }

                        bool mono;
                        double level;
                        double pan;
                        bool loud;
                        double treble;
                        double bass;
                        double rangemin;
                        double rangemax;
                        // INPUT PIN連動した録音値を取り出す
                        element.MainInputAvailable.MonoAvailable = mixer.get_Mono(out mono) == 0;
                        // Each availability flag is true only when the get call returned 0.
                        // SetInputPinValue later writes only the settings flagged here.
                        element.MainInputAvailable.MixLevelAvailable = mixer.get_MixLevel(out level) == 0;
                        element.MainInputAvailable.PanAvailable = mixer.get_Pan(out pan) == 0;
                        element.MainInputAvailable.LoudnessAvailable = mixer.get_Loudness(out loud) == 0;
                        element.MainInputAvailable.TrebleAvailable = mixer.get_Treble(out treble) == 0;
                        element.MainInputAvailable.BassAvailable = mixer.get_Bass(out bass) == 0;
                        // The treble and bass ranges are read without checking the result and are
                        // stored as TrebleRange and BassRange.
                        hr = mixer.get_TrebleRange(out rangemin);
                        hr = mixer.get_BassRange(out rangemax);

                        element.Name = device.Name;
                        element.MainInput.Mono = mono;
                        element.MainInput.MixLevel = level;
                        element.MainInput.Pan = pan;
                        element.MainInput.Loudness = loud;
                        element.MainInput.Treble = treble;
                        element.MainInput.Bass = bass;
                        element.MainInput.TrebleRange = rangemin;
                        element.MainInput.BassRange = rangemax;

                        // MainInputCopy starts as a copy of MainInput; it is the second value set
                        // that SetInputPinValue applies when copy is true.
                        element.MainInputCopy.Copy(element.MainInput);

                        deviceList.Add(device.Name, element);
                    }
                    // The probe filter is released whether or not the device was listed.
                    if (baseFilter != null)
                    {
                        ComInterfaceWrapper.ReleaseComObject(baseFilter);
                        baseFilter = null;
                    }
                }
                ComInterfaceWrapper.ReleaseComObject(pGraph);
            }
            catch
            {
            }
            return deviceList;

        }

        /// <summary>
        /// targetFilterの入力方向のPinのセットリストを作る
        /// </summary>
        /// <param name="targetFilter">生成先のフィルタ</param>
        /// <returns> 生成可能デバイス一覧</returns>
        private static Dictionary<string, cUInputPin> CreateInputList(IBaseFilter targetFilter)
        {
            // Builds one cUInputPin per input pin that exposes IAMAudioInputMixer, keyed by the
            // pin id from QueryId; SetInputPinValue looks pins up by the same id.
            Dictionary<string, cUInputPin> elements = new Dictionary<string, cUInputPin>();

            // 全入力端子数を取得してループ
            int cnt = PinCount(targetFilter, PinDirection.Input);
            for (int pinno = 0; pinno < cnt; pinno++)
            {
                // targetFilterのPinを順に取り出す。
                IPin pin = DsFindPin.ByDirection(targetFilter, PinDirection.Input, pinno);
                IAMAudioInputMixer pinMixer = pin as IAMAudioInputMixer;
                if (pinMixer != null)
                {
                    cUInputPin element = new cUInputPin();

                    string id;
                    pin.QueryId(out id);

                    // パラメータを取得する
                    bool enable;
                    // Enable is stored as read; unlike the other settings, it has no availability
                    // flag.
                    pinMixer.get_Enable(out enable);

                    // 無くてもサポートされている
                    bool mono;
                    // As on the main mixer, a setting counts as available only when its get call
                    // returned 0.
                    element.InputAvailable.MonoAvailable = pinMixer.get_Mono(out mono) == 0;
                    double level;
                    element.InputAvailable.MixLevelAvailable = pinMixer.get_MixLevel(out level) == 0;
                    double pan;
                    element.InputAvailable.PanAvailable = pinMixer.get_Pan(out pan) == 0;
                    bool loud;
                    element.InputAvailable.LoudnessAvailable = pinMixer.get_Loudness(out loud) == 0;
                    double treble;
                    element.InputAvailable.TrebleAvailable = pinMixer.get_Treble(out treble) == 0;
                    double bass;
                    element.InputAvailable.BassAvailable = pinMixer.get_Bass(out bass) == 0;
                    double rangemin;
                    pinMixer.get_TrebleRange(out rangemin);
                    double rangemax;
                    int hr = pinMixer.get_BassRange(out rangemax);

                    element.Name = id;
                    element.PinInput.Enable = enable;
                    element.PinInput.Mono = mono;
                    element.PinInput.MixLevel = level;
                    element.PinInput.Pan = pan;
                    element.PinInput.Loudness = loud;
                    element.PinInput.Treble = treble;
                    element.PinInput.Bass = bass;
                    element.PinInput.TrebleRange = rangemin;
                    element.PinInput.BassRange = rangemax;

                    // PinInputCopy starts equal to PinInput.
                    element.PinInputCopy.Copy(element.PinInput);

                    // Two mixer pins with the same id would make Add throw.
                    elements.Add(element.Name, element);
                }
                ComInterfaceWrapper.ReleaseComObject(pin);
            }
            return elements;
        }

        /// <summary>
        /// フィルタグラフが録音をサポートしているメディアタイプを網羅するリストを作る。
        /// </summary>
        /// <param name="targetFilter">生成先のフィルタグラフ</param>
        protected static Dictionary<string, cUQuality> CreateQualityList(IBaseFilter targetFilter)
        {
            // Collects the distinct audio formats that the filter's output pins report through
            // IAMStreamConfig, keyed by the name cUQuality.DisplayText builds.
            // CreateDetectableDeviceList stores the result as a device's qualities.
            Dictionary<string, cUQuality> elements = new Dictionary<string, cUQuality>();

            // 全出力端子数を取得してループ
            int cnt = PinCount(targetFilter, PinDirection.Output);
            for (int pinno = 0; pinno < cnt; pinno++)
            {
                // targetFilterのPinを順に取り出す。
                IPin pin = DsFindPin.ByDirection(targetFilter, PinDirection.Output, pinno);

                // The capability list comes from the pin's IAMStreamConfig.
                IAMStreamConfig iascfg = pin as IAMStreamConfig;

                int capsize;
                int capcount;
                // capcount is the number of capability entries, and capsize is the byte size of
                // the caps structure that GetStreamCaps fills for each entry.
                int hr = iascfg.GetNumberOfCapabilities(out capcount, out capsize);
                DsError.ThrowExceptionForHR(hr);

                // Duplicates are tracked per pin; a new dictionary starts for each output pin.
                Dictionary<string, WaveFormatEx> sampleCheckUniqueness = new Dictionary<string, WaveFormatEx>();

                // 有効Pinの出力能力のWaveFormatExをDictionaryに登録
                for (int incap = 0; incap < capcount; incap++)
                {
                    AMMediaType mediatype = new AMMediaType();

                    // GetStreamCaps writes a caps structure into this buffer. Only the media type
                    // is used, so the buffer is freed right after the call.
                    IntPtr caps = Marshal.AllocCoTaskMem(capsize);
                    hr = iascfg.GetStreamCaps(incap, out mediatype, caps);
                    Marshal.FreeCoTaskMem(caps);

                    // caps的なものは、AudioStreamConfigcap_Type AMMEdiaTypeは多いのでWaveFormatEx取り出し
                    if (mediatype.majorType == MediaType.Audio &&
                        mediatype.formatType == FormatType.WaveEx &&
                        mediatype.formatPtr != IntPtr.Zero)
                    {
                        // Only audio entries that carry a WaveFormatEx block are used; others are
                        // skipped.
                        WaveFormatEx format = new WaveFormatEx();
                        Marshal.PtrToStructure(mediatype.formatPtr, format);


                        // The key joins channels, bits, rate and byte rate: 2 channels, 16 bits,
                        // 44100 Hz and 176400 bytes per second give "2ch/16bit/44100Hz/176400". An
                        // entry that repeats a key on the same pin is skipped.
                        string keydiscription = format.nChannels.ToString() + "ch/" +
                                                format.wBitsPerSample.ToString() + "bit/" +
                                               format.nSamplesPerSec.ToString() + "Hz/" +
                                               format.nAvgBytesPerSec.ToString();

                        if (!sampleCheckUniqueness.ContainsKey(keydiscription))
                        {
                            sampleCheckUniqueness.Add(keydiscription, format);

                            cUQuality setting = new cUQuality();
                            setting.Channels = format.nChannels;
                            setting.BitsPerSample = format.wBitsPerSample;
                            setting.SamplesPerSec = format.nSamplesPerSec;
                            setting.AvgBytesPerSec = format.nAvgBytesPerSec;
                            setting.BlockAlign = format.nBlockAlign;
                            setting.FormatTag = format.wFormatTag;

                            setting.Name = setting.DisplayText();

                            // Across pins, two entries whose DisplayText is equal would make Add
                            // throw.
                            elements.Add(setting.Name, setting);
                        }
                    }
                }
                ComInterfaceWrapper.ReleaseComObject(pin);
            }

            return elements;
        }



        /// <summary>
        /// システム上のさまざまなデバイスを参照して、利用可能なコーデックリストを作る
        /// </summary>
        /// <remarks><para>フォルダから、ホスト型コーデック設定ファイルを探して、利用可能なホスト型コーデック設定ファイルを
        /// Dictionaryで返します。いくつかのチェックの後、これを使って、フィルターグラフのホスト型エンコード化を行います。</para>
        /// <para>利用可能なコーデックが無い場合は、PCMAVIのコーデック設定を作成してリストに挿入する。</para>
        /// </remarks>
        /// <returns>利用可能なコーデック</returns>
        public static Dictionary<string, cUCodec> CreateDetectableCodecList()
        {
            // Reads every codec profile file and keeps those whose filters can all be created on
            // this system; if none qualifies, a fallback AVI entry is added.
            Dictionary<string, cUCodec> codecList = new Dictionary<string, cUCodec>();

            string codecPath = cUPathUtility.CodecPath();
            if (System.IO.Directory.Exists(codecPath))
            {
                string[] props = System.IO.Directory.GetFiles(codecPath);
                foreach (string fpath in props)
                {
                    
                    // Only files whose extension, compared in lower case, equals the codec
                    // extension are read.
                    if (System.IO.Path.GetExtension( fpath ).ToLower() == k_codecExtention)
                    {
                        LInifileReader reader = new LInifileReader(fpath);
                        try
                        {
                            // An exception anywhere in this block drops the file through the empty
                            // catch. That includes a filtercount that is not a number, a category
                            // that is not a GUID, or a flag that is not a boolean.
                            reader.Read();

                            cUCodec element = new cUCodec();
                            element.Name = reader.GetParam(k_sectionCodec, "name");
                            element.Extension = reader.GetParam(k_sectionCodec, "extension");

                            cUFilter setting;

                            // filtercount says how many numbered key triples follow. With 2,
                            // friendlyname0, category0 and iscompresser0 are read, and then the
                            // same keys ending in 1.
                            int cnt = int.Parse(reader.GetParam(k_sectionFilter, "filtercount"));
                            for (int index = 0; index < cnt; index++)
                            {
                                setting = new cUFilter();

                                setting.FriendlyName = reader.GetParam(k_sectionFilter, "friendlyname" + index.ToString());
                                setting.Category = new Guid(reader.GetParam(k_sectionFilter, "category" + index.ToString()));
                                setting.IsCompresser = Boolean.Parse(reader.GetParam(k_sectionFilter, "iscompresser" + index.ToString()));

                                element.Filters.Add(setting);
                            }

                            // 入力値可否の確認
                            bool allFiltersAvailable = true;
                            // A profile is listed only when every filter can be instantiated; the
                            // first one that cannot ends the check.
                            foreach (cUFilter filterelement in element.Filters)
                            {
                                IBaseFilter baseFilter = CreateFilter(filterelement.Category, filterelement.FriendlyName);
                                if (baseFilter == null)
                                {
                                    // 成功しなければ収録しない
                                    allFiltersAvailable = false;
                                    break;
                                }

                                ComInterfaceWrapper.ReleaseComObject(baseFilter);
                            }
                            if (!allFiltersAvailable)
                            {
                                // continue moves on to the next file without adding the profile.
                                continue;
                            }

                            // Propertyの読み込み
                            foreach (cUFilter filterelement in element.Filters)
                            {
                                // For compressor filters that support IPersistStream, a fresh
                                // instance's saved state becomes CodecQuality; with several such
                                // filters, the last one's bytes are kept.
                                if (filterelement.IsCompresser)
                                {
                                    IBaseFilter baseFilter = CreateFilter(filterelement.Category, filterelement.FriendlyName);
                                    if (baseFilter != null)
                                    {

                                        IPersistStream stream = baseFilter as IPersistStream;
                                        if (stream != null)
                                        {
                                            cUCodecStream writer = new cUCodecStream();
                                            stream.Save(writer, false);
                                            element.CodecQuality = writer.ToArray();
                                        }
                                    }
                                    ComInterfaceWrapper.ReleaseComObject(baseFilter);
                                }
                            }

                            // A profile whose name is already listed makes Add throw, and the
                            // catch then skips that later file.
                            codecList.Add(element.Name, element);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            {
                // The fallback entry, named from the resources with extension avi, lists AVI Mux
                // and then File writer from the legacy filter category. It is also what the list
                // holds when the codec folder does not exist.
                if (codecList.Count == 0)
                {
                    // 作成できなかったのでPCMAVIを作成して挿入
                    cUCodec setting = new cUCodec();
                    setting.Name = Properties.Resources.cUSoundGraph_PCMAVIFileName;
                    setting.Extension = "avi";

                    cUFilter filter = new cUFilter();

                    // muxは踏む必要がある
                    filter.FriendlyName = "AVI Mux";
                    filter.Category = FilterCategory.LegacyAmFilterCategory;
                    setting.Filters.Add(filter);

                    filter = new cUFilter();

                    filter.FriendlyName = "File writer";
                    filter.Category = FilterCategory.LegacyAmFilterCategory;
                    setting.Filters.Add(filter);

                    codecList.Add(setting.Name, setting);
                }
            }

            return codecList;
        }

        /// <summary>
        /// ゲインフィルタが存在するか確認する
        /// </summary>
        /// <returns>ゲインフィルタが存在すれば【true】</returns>
        protected static bool IsGainFilterExist()
        {
            // Creates a DMO wrapper only to test whether the gain effect initialises; the probe is
            // released, and only the HRESULT decides the result.
            IDMOWrapperFilter tryGainFilter = new DMOWrapperFilter() as IDMOWrapperFilter;
            int hr = tryGainFilter.Init(new Guid(k_musicExtractorGainEffect),
                                                DMOCategory.AudioEffect);
            ComInterfaceWrapper.ReleaseComObject(tryGainFilter);

            return ( hr == 0 );
        }

        /// <summary>
        /// フィルタグラフのフィルタ構造のデバック走査
        /// </summary>
        /// <remarks>
        /// <para>フィルタグラフ中のフィルタを列挙して、各フィルタの出力ピンとその接続先を順次走査する。
        /// 表示は行わないので、必要なデバックにあわせて機能拡張して使って下さい。</para>
        /// <para>このデバックはメディアタイプの照合ではなく、順次の接続照合でのみ判断しているので注意すること。</para>
        /// </remarks>
        /// <param name="filterGraph">処理中のフィルタグラフ</param>
        protected static void DebugDisplayForFilterStructer(IFilterGraph2 filterGraph)
        {
            // Walks every filter and each of its output pins, reading pin info, media types and
            // connections into locals that are then discarded. Nothing is returned or stored.
            IEnumFilters enumFilters = null;
            int hr = filterGraph.EnumFilters(out enumFilters);
            if (hr == 0)
            {
                IBaseFilter[] arrayFilters = new IBaseFilter[1];
                while (enumFilters.Next(arrayFilters.Length, arrayFilters, IntPtr.Zero) == 0)
                {
                    FilterInfo pInfo;
                    arrayFilters[0].QueryFilterInfo(out pInfo);

                    int pins = PinCount(arrayFilters[0], PinDirection.Output);
                    for (int pincnt = 0; pincnt < pins; pincnt++)
                    {
                        IPin outPin = DsFindPin.ByDirection(arrayFilters[0], PinDirection.Output, pincnt);

                        PinInfo poutpininfo;
                        outPin.QueryPinInfo(out poutpininfo);

                        // For one device name only, the output pin's stream capabilities are read
                        // into AudioStreamConfigCaps and WaveFormatEx locals.
                        if (pInfo.achName == "Realtek HD Audio input")
                        {
                            IAMStreamConfig iascfg = outPin as IAMStreamConfig;
                            int capcnt;
                            int capsize;
                            iascfg.GetNumberOfCapabilities(out capcnt, out capsize);

                            for (int incap = 0; incap < capcnt; incap++)
                            {
                                AMMediaType cmt = new AMMediaType();

                                IntPtr caps = Marshal.AllocCoTaskMem(capsize);
                                hr = iascfg.GetStreamCaps(incap, out cmt, caps);
                                AudioStreamConfigCaps capvalue = new AudioStreamConfigCaps();
                                // The caps buffer is read as an AudioStreamConfigCaps before it is
                                // freed.
                                capvalue = (AudioStreamConfigCaps)Marshal.PtrToStructure(caps, capvalue.GetType());
                                Marshal.FreeCoTaskMem(caps);

                                if (cmt.majorType == MediaType.Audio)
                                {
                                    WaveFormatEx format = new WaveFormatEx();
                                    Marshal.PtrToStructure(cmt.formatPtr, format);
                                }
                            }
                        }

                        ComInterfaceWrapper.ReleaseComObject(poutpininfo.filter);

                        IEnumMediaTypes enumMediaTypes = null;
                        hr = outPin.EnumMediaTypes(out enumMediaTypes);
                        if (enumMediaTypes != null)
                        {
                            AMMediaType[] mt = new AMMediaType[1];
                            // The media types are enumerated and dropped; the empty loop just
                            // calls Next until it stops returning 0.
                            while (enumMediaTypes.Next(mt.Length, mt, IntPtr.Zero) == 0)
                            {
                            }

                            //接続相手
                            IPin inPin = null;
                            hr = outPin.ConnectedTo(out inPin);
                            if (inPin != null)
                            {
                                inPin.QueryPinInfo(out poutpininfo);

                                ComInterfaceWrapper.ReleaseComObject(poutpininfo.filter);
                                ComInterfaceWrapper.ReleaseComObject(inPin);
                            }
                        }
                        ComInterfaceWrapper.ReleaseComObject(enumMediaTypes);
                        ComInterfaceWrapper.ReleaseComObject(outPin);
                    }
                    ComInterfaceWrapper.ReleaseComObject(arrayFilters[0]);
                    ComInterfaceWrapper.ReleaseComObject(pInfo.pGraph);
                }
                ComInterfaceWrapper.ReleaseComObject(enumFilters);
            }
        }

        /// <summary>
        /// ホスト型コーデック設定ファイルを作る
        /// </summary>
        /// <remarks>
        /// ファイルパスが指定するファイルを元に、ホスト型コーデック設定ファイルを生成します。
        /// </remarks>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>正常終了で0</returns>
        public static int CreateCodecProfile(string filePath)
        {
            // Turns a saved graph file into a codec profile. It loads the graph and finds a filter
            // named like an installed audio capture device. It then follows the first connected
            // output of each filter downstream to a filter with no outputs, and writes the chain
            // after the capture filter to a .cdc file. Returns 0 on success, otherwise the load
            // result or -1.
            IFilterGraph2 filterGraph = new FilterGraph() as IFilterGraph2;

            // A file that is not a structured storage, or that cannot be opened, ends here with
            // -1.
            int hr = LoadGraphFile(filterGraph, filePath);
            if (hr != 0)
            {
                ComInterfaceWrapper.ReleaseComObject(filterGraph);
                return hr;
            }

            // 入力フィルタを検索
            IBaseFilter captureFilter = null;
            string checkCaptureFilterName = string.Empty;
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);
            foreach (DsDevice dev in devices)
            {
                // The first installed capture device whose name is present in the loaded graph is
                // taken, and its name starts the walk.
                hr = filterGraph.FindFilterByName(dev.Name, out captureFilter);
                if (hr == 0)
                {
                    checkCaptureFilterName = dev.Name;
                    // Only the name is needed, so the reference is released at once; captureFilter
                    // stays non-null, and the check below uses it to tell whether a device was
                    // found.
                    ComInterfaceWrapper.ReleaseComObject(captureFilter);
                    break;
                }
            }

            // No capture device name matched any filter in the graph.
            if (captureFilter == null)
            {
                ComInterfaceWrapper.ReleaseComObject(filterGraph);
                return -1;
            }

            List<cUFilter> filterList = new List<cUFilter>();

            // 構成を辿って、フィルタグラフに登録されているフィルタを調べる
            string firstName = checkCaptureFilterName;
            // Default extension, replaced by the sink's file extension when the walk reaches the
            // file sink.
            string extention = "avi";
            // Each pass looks up firstName, finds its first connected output pin, adds the filter
            // on the other end to filterList and moves firstName to it. The walk ends at a filter
            // with no output pins, which must implement IFileSinkFilter2. It returns -1 if a
            // filter has outputs but none of them is connected.
            for (; ; )
            {
                IBaseFilter baseFilter = null;
                hr = filterGraph.FindFilterByName(firstName, out baseFilter);
                DsError.ThrowExceptionForHR(hr);

                int pinCount = PinCount(baseFilter, PinDirection.Output);
                if (pinCount == 0)
                {
                    // A final filter that is not a file sink gives no output file to name, so -1
                    // is returned.
                    IFileSinkFilter2 ifsFilter = baseFilter as IFileSinkFilter2;
                    if (ifsFilter == null)
                    {
                        ComInterfaceWrapper.ReleaseComObject(baseFilter);
                        ComInterfaceWrapper.ReleaseComObject(filterGraph);
                        return -1;
                    }
                    string fileName = string.Empty;
                    AMMediaType mediaType = new AMMediaType();
                    hr = ifsFilter.GetCurFile(out fileName, mediaType);
                    DsError.ThrowExceptionForHR(hr);
                    // GetExtension keeps the dot, giving ".wav" for a sink writing out.wav; the
                    // dot is stripped when the extension is written.
                    extention = System.IO.Path.GetExtension(fileName);
                    ComInterfaceWrapper.ReleaseComObject(baseFilter);
                    break;
                }

                // Remembers the list size, so the check after the pin loop can tell whether a
                // connected output was found.
                int foundCount = filterList.Count;
                for (int index = 0; index < pinCount; index++)
                {
                    IPin outPin = DsFindPin.ByDirection(baseFilter, PinDirection.Output, index);
                    IPin tempPin = null;

                    hr = outPin.ConnectedTo(out tempPin);
                    if (hr == 0)
                    {
                        cUFilter setting = new cUFilter();

                        PinInfo pinInfo;
                        tempPin.QueryPinInfo(out pinInfo);

                        FilterInfo filterInfo;
                        pinInfo.filter.QueryFilterInfo(out filterInfo);

                        setting.FriendlyName = filterInfo.achName;
                        // The category comes from searching every listed category for a device
                        // with this friendly name. A filter found in none yields Guid.Empty, and
                        // the profile is abandoned with -1, since CreateFilter could not recreate
                        // the filter without a category.
                        setting.Category = FindFilterCategory(filterInfo.achName);
                        if (setting.Category == Guid.Empty)
                        {
                            ComInterfaceWrapper.ReleaseComObject(pinInfo.filter);
                            ComInterfaceWrapper.ReleaseComObject(filterInfo.pGraph);
                            ComInterfaceWrapper.ReleaseComObject(tempPin);
                            ComInterfaceWrapper.ReleaseComObject(outPin);
                            ComInterfaceWrapper.ReleaseComObject(baseFilter);
                            ComInterfaceWrapper.ReleaseComObject(filterGraph);

                            return -1;
                        }

                        // A filter offering VfW compressor dialogs or property pages is flagged as
                        // a compressor, so its settings can later be shown and stored.
                        IAMVfwCompressDialogs vfwCompress = pinInfo.filter as IAMVfwCompressDialogs;
                        if (vfwCompress != null)
                        {
                            setting.IsCompresser = true;
                        }
                        else
                        {
                            ISpecifyPropertyPages specifyPropertyPages = pinInfo.filter as ISpecifyPropertyPages;
                            if (specifyPropertyPages != null)
                            {
                                setting.IsCompresser = true;
                            }
                        }
                        filterList.Add(setting);
                        firstName = filterInfo.achName;

                        ComInterfaceWrapper.ReleaseComObject(pinInfo.filter);
                        ComInterfaceWrapper.ReleaseComObject(filterInfo.pGraph);
                        ComInterfaceWrapper.ReleaseComObject(tempPin);
                        ComInterfaceWrapper.ReleaseComObject(outPin);
                        // Only the first connected output is followed; further outputs of the same
                        // filter are ignored.
                        break;
                    }
                    ComInterfaceWrapper.ReleaseComObject(tempPin);
                    ComInterfaceWrapper.ReleaseComObject(outPin);
                }
                ComInterfaceWrapper.ReleaseComObject(baseFilter);
                // The filter has outputs but none of them is connected.
                if (filterList.Count == foundCount)
                {
                    ComInterfaceWrapper.ReleaseComObject(filterGraph);
                    return -1;
                }
            }

            // コーデック設定をファイルに書き込む
            {
                // The codec folder is created if needed, and the profile is named after the graph
                // file: chain.grf becomes chain.cdc with codec name chain.
                string codecPath = cUPathUtility.CodecPath();
                if (!System.IO.Directory.Exists(codecPath))
                {
                    System.IO.Directory.CreateDirectory(codecPath);
                }

                string codecName = System.IO.Path.GetFileNameWithoutExtension(filePath);

                LInifileWriter writer = new LInifileWriter(System.IO.Path.Combine(codecPath, codecName + k_codecExtention));

                writer.AddParam(k_sectionCodec, "name", codecName);
                writer.AddParam(k_sectionCodec, "extension", extention.Replace(".", ""));

                int filtercount = filterList.Count;

                writer.AddParam(k_sectionFilter, "filtercount", filtercount.ToString());

                for (int index = 0; index < filtercount; index++)
                {
                    cUFilter filtersetting = filterList[index];

                    writer.AddParam(k_sectionFilter, "friendlyname" + index.ToString(), filtersetting.FriendlyName);
                    // Categories are written with Guid.ToString, a form that new Guid parses back
                    // in CreateDetectableCodecList.
                    writer.AddParam(k_sectionFilter, "category" + index.ToString(), filtersetting.Category.ToString());
                    writer.AddParam(k_sectionFilter, "iscompresser" + index.ToString(), filtersetting.IsCompresser.ToString());
                }
                writer.Write();
            }

            ComInterfaceWrapper.ReleaseComObject(filterGraph);
            return 0;
        }

        /// <summary>
        /// ファイルパスが指定したファイルをフィルタグラフに読込ます。
        /// </summary>
        /// <param name="filterGraph"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static int LoadGraphFile(IFilterGraph2 filterGraph, string filePath)
        {
            {
                // Reads a graph saved as a structured storage file: the graph lives in a stream
                // named ActiveMovieGraph, which the graph's IPersistStream loads.
                HRESULT result = HRESULT.S_OK;
                IStorage storage = null;
                IStream stream = null;

                // ファイルがストレージ形式でなければ失敗
                if (OLE32.StgIsStorageFile(filePath) != HRESULT.S_OK)
                {
                    // -1 signals a file that is not a storage file.
                    return -1;
                }

                // ストレージファイルを開く
                result = OLE32.StgOpenStorage(filePath, null,
                                            STGM.STGM_TRANSACTED | STGM.STGM_SHARE_DENY_WRITE
                                            , null, 0, out storage);
                // The storage is opened transacted with deny-write sharing; a failure to open also
                // returns -1.
                if (result != HRESULT.S_OK)
                {
                    return -1;
                }

                IPersistStream persistStream = null;
                try
                {
                    // フィルタグラフをIPersistStreamにキャスト
                    persistStream = filterGraph as IPersistStream;

                    // ストレージからフィルタグラフのストリームを開く
                    result = storage.OpenStream("ActiveMovieGraph", IntPtr.Zero, STGM.STGM_SHARE_EXCLUSIVE, 0, out stream);

                    // ストリームから全フィルタをフィルタグラフに読み込む
                    if (result == HRESULT.S_OK)
                    {
                        // If the ActiveMovieGraph stream is absent, nothing is loaded, and the
                        // method still returns 0 with an empty graph. A failing Load throws, and
                        // the finally block still releases the stream and storage.
                        int hr = persistStream.Load(stream);
                        DsError.ThrowExceptionForHR(hr);
                    }
                }
                finally
                {
                    // COMインスタンスを解放する

                    if (stream != null)
                    {
                        ComInterfaceWrapper.ReleaseComObject(stream);
                        stream = null;
                    }

                    if (storage != null)
                    {
                        ComInterfaceWrapper.ReleaseComObject(storage);
                        storage = null;
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// friendlyNameが指すフィルタ名を探して、見つけたフィルタの定義データのカテゴリを返す。
        /// </summary>
        /// <param name="friendlyName">フレンドリーネーム</param>
        /// <returns>定義データのカテゴリ</returns>
        private static Guid FindFilterCategory(string friendlyName)
        {
            // 汚くても全カテゴリを走査してしまうことにした。
            Guid[] categories = {
                                    FilterCategory.ActiveMovieCategories,
                                    FilterCategory.AMKSAudio,
                                    FilterCategory.AMKSCapture,
                                    FilterCategory.AMKSCrossbar,
                                    FilterCategory.AMKSDataCompressor,
                                    FilterCategory.AMKSRender,
                                    FilterCategory.AMKSSplitter,
                                    FilterCategory.AMKSTVAudio,
                                    FilterCategory.AMKSTVTuner,
                                    FilterCategory.AMKSVBICodec,
                                    FilterCategory.AMKSVideo,
                                    FilterCategory.AudioCompressorCategory,
                                    FilterCategory.AudioEffects1Category,
                                    FilterCategory.AudioEffects2Category,
                                    FilterCategory.AudioInputDevice,
                                    FilterCategory.AudioRendererCategory,
                                    FilterCategory.BDANetworkProvidersCategory,
                                    FilterCategory.BDAReceiverComponentsCategory,
                                    FilterCategory.BDARenderingFiltersCategory,
                                    FilterCategory.BDASourceFiltersCategory,
                                    FilterCategory.BDATransportInformationRenderersCategory,
                                    FilterCategory.CPCAFiltersCategory,
                                    FilterCategory.DeviceControlCategory,
                                    FilterCategory.DMOFilterCategory,
                                    FilterCategory.KSAudioDevice,
                                    FilterCategory.KSCommunicationsTransform,
                                    FilterCategory.KSDataDecompressor,
                                    FilterCategory.KSDataTransform,
                                    FilterCategory.KSInterfaceTransform,
                                    FilterCategory.KSMixer,
                                    FilterCategory.LegacyAmFilterCategory,
                                    FilterCategory.LTMMVideoProcessors,
                                    FilterCategory.MediaEncoderCategory,
                                    FilterCategory.MediaMultiplexerCategory,
                                    FilterCategory.MidiRendererCategory,
                                    FilterCategory.TransmitCategory,
                                    FilterCategory.VideoCompressorCategory,
                                    FilterCategory.VideoEffects1Category,
                                    FilterCategory.VideoEffects2Category,
                                    FilterCategory.VideoInputDevice,
                                    FilterCategory.WDMStreamingEncoderDevices,
                                    FilterCategory.WDMStreamingMultiplexerDevices
                                };
            // Categories are tried in array order, and the first one with a device of this exact
            // friendly name wins; a name present in several categories resolves to the earliest.
            foreach (Guid categorieGuid in categories)
            {
                DsDevice[] dsdevices = DsDevice.GetDevicesOfCat(categorieGuid);
                foreach (DsDevice dsdevice in dsdevices)
                {
                    if (dsdevice.Name == friendlyName)
                    {
                        return categorieGuid;
                    }
                }
            }
            // Guid.Empty tells CreateCodecProfile that the filter cannot be located in any
            // category.
            return Guid.Empty;
        }
        #endregion 静的メソッド

        #region コーデック情報取り扱い
        /// <summary>
        /// オーディオグラフファイルにコンプレッサーがあるか調査する。
        /// </summary>
        /// <param name="codec">ホスト型コーデック</param>
        /// <returns></returns>
        public static bool HaveCompresserInfo(cUCodec codec)
        {
            // フィルタグラフに戻す為にシステムから再度、ホスト型コーデックを設定する。
            foreach (cUFilter element in codec.Filters)
            {
                // Only filters flagged as compressors are checked; the result is true as soon as
                // one can be created and offers property pages or VfW dialogs.
                if (element.IsCompresser)
                {
                    IBaseFilter baseFilter = CreateFilter(element.Category, element.FriendlyName);
                    if (baseFilter != null)
                    {
                        ISpecifyPropertyPages specifyPropertyPages = baseFilter as ISpecifyPropertyPages;
                        if (specifyPropertyPages != null)
                        {
                            ComInterfaceWrapper.ReleaseComObject(baseFilter);
                            return true;
                        }
                        IAMVfwCompressDialogs compressDialogs = baseFilter as IAMVfwCompressDialogs;
                        if (compressDialogs != null)
                        {
                            ComInterfaceWrapper.ReleaseComObject(baseFilter);
                            return true;
                        }
                        ComInterfaceWrapper.ReleaseComObject(baseFilter);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// コンプレッサーフィルタのプロパティページを開く
        /// </summary>
        /// <param name="codec">ホスト型コーデック</param>
        /// <param name="hwnd"></param>
        public static byte[] OpenCompresserInfo(cUCodec codec, IntPtr hwnd)
        {
            // フィルタグラフに戻す為にシステムから再度、ホスト型コーデックを設定する。
            foreach (cUFilter element in codec.Filters)
            {
                // Opens the settings UI of the first compressor filter that offers property pages
                // or VfW dialogs and returns its state bytes; returns null when none qualifies.
                if (element.IsCompresser)
                {
                    IBaseFilter baseFilter = CreateFilter(element.Category, element.FriendlyName);

                    if (baseFilter != null)
                    {
                        ISpecifyPropertyPages specifyPropertyPages = baseFilter as ISpecifyPropertyPages;
                        if (specifyPropertyPages != null)
                        {
                            // The current CodecQuality is loaded first, so the pages open with the
                            // stored settings rather than the filter's defaults.
                            IPersistStream stream = baseFilter as IPersistStream;
                            if (stream != null)
                            {
                                if (codec.CodecQuality != null)
                                {
                                    cUCodecStream setting = new cUCodecStream(codec.CodecQuality);
                                    stream.Load(setting);
                                }
                            }

                            DsCAUUID cauuid;

                            // GetPages returns the property page class ids; a failing HRESULT is
                            // thrown.
                            int hr = specifyPropertyPages.GetPages(out cauuid);
                            if (hr != 0)
                            {
                                Marshal.ThrowExceptionForHR(hr);
                            }

                            object filter = specifyPropertyPages;
                            // Shows a modal property frame owned by hwnd, at offset 30,30, for
                            // this single filter.
                            hr = OleCreatePropertyFrame(hwnd, 30, 30, element.FriendlyName, 1, ref filter, cauuid.cElems, cauuid.pElems, 0, 0, IntPtr.Zero);

                            // The filter allocates the page id array in task memory, so the caller
                            // frees it here.
                            Marshal.FreeCoTaskMem(cauuid.pElems);

                            stream = baseFilter as IPersistStream;
                            if (stream != null)
                            {
                                cUCodecStream setting = new cUCodecStream();
                                stream.Save(setting, false);
                                ComInterfaceWrapper.ReleaseComObject(baseFilter);
                                // The state after the dialog closes is saved into a new byte array
                                // and returned.
                                return setting.ToArray();
                            }
                        }
                        else
                        {
                            IAMVfwCompressDialogs compressDialogs = baseFilter as IAMVfwCompressDialogs;
                            if (compressDialogs != null)
                            {
                                // The VfW configuration dialog is shown without an owner window.
                                int hr = compressDialogs.ShowDialog(VfwCompressDialogs.Config, IntPtr.Zero);
                                DsError.ThrowExceptionForHR(hr);

                                // 設定後の状態を読み戻す
                                int size = 0;
                                // The first call, with a null buffer, asks for the state size; the
                                // second fills a buffer of that size.
                                hr = compressDialogs.GetState(IntPtr.Zero, ref size);
                                DsError.ThrowExceptionForHR(hr);
                                IntPtr pOut = Marshal.AllocCoTaskMem(size);
                                hr = compressDialogs.GetState(pOut, ref size);
                                // The bytes are copied out and the buffer is freed before the
                                // second call's HRESULT is checked, so the memory is freed on both
                                // paths.
                                byte[] state = new byte[size];
                                Marshal.Copy(pOut, state, 0, size);
                                Marshal.FreeCoTaskMem(pOut);
                                DsError.ThrowExceptionForHR(hr);
                                ComInterfaceWrapper.ReleaseComObject(baseFilter);
                                return state;
                            }
                        }
                    }

                    // Reached when the filter offers neither route, or offers pages without
                    // IPersistStream; the search then moves on to the next compressor.
                    ComInterfaceWrapper.ReleaseComObject(baseFilter);
                }
            }

            return null;
        }
        #endregion コーデック情報取り扱い

        #region 情報入出力
        /// <summary>
        /// デバイス名称がデバイスリストに含まれているか確かめる
        /// </summary>
        /// <param name="devices">デバイス辞書</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public static bool IsAvailableDevice(Dictionary<string, cUDevice> devices, string name)
        {
            // Compares against each cUDevice.Name rather than the dictionary key;
            // CreateDetectableDeviceList uses the same device name for both.
            foreach (cUDevice device in devices.Values)
            {
                if (device.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// デバイスの品質リストのに指定の品質が含まれているか確かめる
        /// </summary>
        /// <param name="device">デバイス項目</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public static bool IsAvailableQuality(cUDevice device, string name)
        {
            // Like the other IsAvailable methods, this is a linear, case-sensitive comparison
            // against each entry's Name.
            foreach (cUQuality quality in device.Qualities.Values)
            {
                if (quality.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// デバイスのINPUT PINリストに指定のPINが含まれているか確かめる
        /// </summary>
        /// <param name="device">デバイス項目</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public static bool IsAvailableInputPin(cUDevice device, string name)
        {
            foreach (cUInputPin pin in device.InputPins.Values)
            {
                if (pin.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定のホスト型コーデックが、ホスト型コーデックリストに含まれているか確認
        /// </summary>
        /// <param name="codecs">ホスト型コーデック辞書</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public static bool IsAvailableCodec(Dictionary<string, cUCodec> codecs, string name)
        {
            foreach (cUCodec codec in codecs.Values)
            {
                if (codec.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion  情報入出力

        #region ISampleGrabberCB メンバ

        /// <summary>
        /// Called by the grabber for each sample because SetCallback chose mode 1; it forwards to
        /// the protected virtual BufferCB so that subclasses can override it.
        /// </summary>
        int ISampleGrabberCB.BufferCB(double sampleTime, IntPtr pBuffer, int BufferLen)
        {
            return BufferCB(sampleTime, pBuffer, BufferLen);
        }

        /// <summary>
        /// Not selected by SetCallback, so the grabber does not call it; it returns 0 without
        /// touching the sample.
        /// </summary>
        int ISampleGrabberCB.SampleCB(double SampleTime, IMediaSample pSample)
        {
            return 0;
        }

        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// Releases the graph and filters immediately. Finalization is not suppressed, so the
        /// finalizer later runs ReleaseAllReference again on the already-null fields.
        /// </summary>
        public virtual void Dispose()
        {
            ReleaseAllReference();
        }

        #endregion
    }
}
