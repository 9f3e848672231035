/*
 * Manages the audio editing of one recording. StartAnalysis, or a saved attribute file read in the
 * constructor, fills a per-index peak-level array and the wave format. The user then builds
 * candidate segments in an extract list and moves chosen ones to an adopt list, and ExtractMusic
 * encodes each adopted segment to its own file. Lists, peaks and a sync position are saved through
 * an INI-style writer and reloaded by its reader. Player and progress events are forwarded through
 * a hidden Form; CreatePlayer must run before any play method, and _peakData must be loaded before
 * extraction, searching or syncing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace MusicExtractor {
    class cUMusicManipulator : IDisposable {
        /// <summary>
        /// Section names shared by WriteAttribute/WriteListAttribute and
        /// ReadAttribute/ReadListAttribute; renaming any of them makes previously saved files
        /// unreadable.
        /// </summary>
        private const string k_sectionVolumeData = "volumedata";
        private const string k_sectionExtractList = "extractlist";
        private const string k_sectionAdoptList = "adoptlist";
        private const string k_sectionAttribute = "attribute";
        private const string k_sectionSyncronous = "syncronous";

        public const string k_listFileExtention = "lst";
        public const string k_txtFileExtention = "txt";

        /// <summary>
        /// Candidate segments; StartTime/StopTime are indices into _peakData. The insert loops in
        /// the Move/Add methods place an item before the first one with a larger StartTime.
        /// </summary>
        private List<cUEditItem> _extractList = new List<cUEditItem>();
        /// <summary>
        /// Segments chosen for export; ExtractMusic walks this list in order and skips items whose
        /// Adopt flag is false.
        /// </summary>
        private List<cUEditItem> _adoptList = new List<cUEditItem>();
        /// <summary>
        /// One level value per time index. WriteAttribute narrows each value to sbyte, so only
        /// values in -128..127 survive a save and reload.
        /// </summary>
        private int[] _peakData;
        private string _filePath = string.Empty;
        /// <summary>
        /// Path actually played and extracted: the source itself when it can seek, otherwise the
        /// AVI path derived from it, which StartAnalysis writes.
        /// </summary>
        private string _editableFilePath = string.Empty; // Mpeg TS‚ðDirectShow‚ÅŽæ‚è”²‚¢‚½avi
        private int _channels;
        private int _bitsPerSample;
        private int _samplesPerSec;
        /// <summary>
        /// Index of the first rising threshold crossing when the lists were made; AutoSyncronise
        /// measures its shift against it.
        /// </summary>
        private int m_syncroPosition;
        /// <summary>
        /// Shared selection used by most editing methods; it may belong to the extract list, the
        /// adopt list or neither, as IsExtractMode and IsAdoptMode report.
        /// </summary>
        private cUEditItem _targetItem;
        private cUSoundPlayer m_player;
        /// <summary>
        /// Hidden form whose thread receives every forwarded event through Invoke.
        /// </summary>
        private System.Windows.Forms.Form m_synchronizingObject;
        /// <summary>
        /// Codecs keyed by name; indexing with an unknown name throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, cUCodec> m_detectableCodecs = cUSoundGraph.CreateDetectableCodecList();
        private cUSoundExtractor m_extractor;
        private cUSoundAnalysis m_analysis;
        /// <summary>
        /// Position in _adoptList of the item being extracted, read by extractor_Percentage to
        /// scale progress over the whole job.
        /// </summary>
        private int m_currentExtractIndex;
        /// <summary>
        /// Running totals of the durations of numbered companion files, or null when none were
        /// found.
        /// </summary>
        private int[] _connectIndex;
        /// <summary>
        /// Set by CancelProcess and reset at the start of ExtractMusic and StartAnalysis.
        /// </summary>
        private bool m_cancel;

        /// <summary>
        /// All four events are raised through m_synchronizingObject, so handlers run on the thread
        /// that created it.
        /// </summary>
        public event EventHandler PlayStop;
        public event TimeStampEventHandler TimeStamp;
        public event PercentageEventHandler Percentage;
        public event StringEventHandler FileName;

        /// <summary>
        /// Derives the editable path, prepares the forwarding form and loads saved state; without
        /// an attribute file _peakData stays null until StartAnalysis.
        /// </summary>
        public cUMusicManipulator(string filePath) {
            _filePath = filePath;
            _editableFilePath = GetEditableFilePath(filePath);

            // player‚©‚ç‚ÌƒCƒxƒ“ƒg‚ðŽó‚¯Žæ‚é‚½‚ß‚ÉForm‚ð“¯Šúã‚É“ü‚ê‚æ‚¤‚Æ‚·‚é
            m_synchronizingObject = new Form();
            // Creating a Graphics forces the form's window handle to exist, which InvokeRequired
            // and Invoke need to marshal calls to this thread.
            m_synchronizingObject.CreateGraphics().Dispose();

            if (cUPathUtility.AttributeExist(_filePath)) {
                ReadAttribute();
            }
        }

        /// <summary>
        /// Removing with freshly built delegates works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        public void Dispose() {
            if (m_player != null) {
                m_player.TimeStamp -= new TimeStampEventHandler(player_TimeStamp);
                m_player.PlayStop -= new EventHandler(player_PlayStop);
                m_player.Dispose();
                m_player = null;
            }
            if (m_synchronizingObject != null) {
                m_synchronizingObject.Dispose();
                m_synchronizingObject = null;
            }
        }

        /// <summary>
        /// Invoke blocks the player's thread until the handler returns; when already on the form's
        /// thread the handler is called directly.
        /// </summary>
        private void player_PlayStop(object sender, EventArgs e) {
            if (PlayStop != null) {
                if (m_synchronizingObject.InvokeRequired) {
                    m_synchronizingObject.Invoke(PlayStop, new object[] { this, e });
                }
                else {
                    PlayStop(this, e);
                }
            }
        }

        private void player_TimeStamp(object sender, TimeStampEventArgs e) {
            if (TimeStamp != null) {
                if (m_synchronizingObject.InvokeRequired) {
                    m_synchronizingObject.Invoke(TimeStamp, new object[] { this, e});
                }
                else {
                    TimeStamp(this, e);
                }
            }
        }

        /// <summary>
        /// Clamps the reported value into 0..100 and writes it back into the same event args before
        /// forwarding.
        /// </summary>
        private void analysis_Percentage(object sender, PercentageEventArgs e) {
            if (Percentage != null) {
                int value = e.Percentage;
                value = Math.Max(value, 0);
                e.Percentage = Math.Min(value, 100);
                if (m_synchronizingObject.InvokeRequired) {
                    m_synchronizingObject.Invoke(Percentage, new object[] { this, e });
                }
                else {
                    Percentage(this, e);
                }
            }
        }

        /// <summary>
        /// Overall progress across the list: (item percent + index * 100) / item count. Example: 4
        /// items, index 2 at 50% gives (50 + 200) / 4 = 62. Skipped items still count in the
        /// divisor.
        /// </summary>
        private void extractor_Percentage(object sender, PercentageEventArgs e) {
            if (Percentage != null) {
                int value = (e.Percentage + m_currentExtractIndex * 100) / _adoptList.Count;
                value = Math.Max(value, 0);
                e.Percentage = Math.Min(value, 100);
                if (m_synchronizingObject.InvokeRequired) {
                    m_synchronizingObject.Invoke(Percentage, new object[] { this, e });
                }
                else {
                    Percentage(this, e);
                }
            }
        }

        /// <summary>
        /// Must be called before any Play, Stop or ForceStop method, which use m_player without a
        /// null check.
        /// </summary>
        public void CreatePlayer() {
            m_player = new cUSoundPlayer(_editableFilePath);
            m_player.TimeStamp += new TimeStampEventHandler(player_TimeStamp);
            m_player.PlayStop += new EventHandler(player_PlayStop);
        }

        /// <summary>
        /// Seekable sources are used directly; others are replaced by an AVI path that
        /// StartAnalysis produces by decoding.
        /// </summary>
        private string GetEditableFilePath(string filePath) {
            if (cUSoundGraph.CanMediaSeek(filePath)) {
                return filePath;
            }
            return cUPathUtility.GetAviFilePath(filePath);
        }

        /// <summary>
        /// ‰¹ŒŒƒtƒ@ƒCƒ‹‚©‚çÝ’èƒtƒ@ƒCƒ‹‚ðŽæ‚è‚Ü‚Æ‚ß‚éˆ—
        /// </summary>
        public bool ExtractMusic(string folder, string codecName, bool normalizeOnOff, bool normalizeEach, int fadeInTime, int fadeOutTime) {
            m_cancel = false;
            try {
                if (MusicExtractor.Properties.Settings.Default.DeveloperMode) {
                    // In developer mode the saved attribute file is marked read-only;
                    // WriteAttribute clears the flag again before writing.
                    SetReadonlyAttribute(true);
                }

                cUCodec codec = m_detectableCodecs[codecName];
                m_extractor = new cUSoundExtractor(_editableFilePath, codec);
                m_extractor.Percentage += new PercentageEventHandler(extractor_Percentage);
                // The index advances for every item, adopted or not, so progress keeps moving past
                // skipped items.
                for (int i = 0; i < _adoptList.Count; i++) {
                    cUEditItem item = _adoptList[i];
                    m_currentExtractIndex = i;
                    if (item.Adopt) {
                        // ’Šo‚·‚éƒtƒ@ƒCƒ‹‚ÌÝ’è
                        string fileName = CreateFileName(item, codec.Extension);
                        // The uniquified name, not the one CreateFileName built, is what is
                        // reported through FileName and written to disk.
                        string useableFileName = cUPathUtility.CreateUniqueFileName(folder, fileName, codec.Extension);
                        string filePath = Path.Combine(folder, useableFileName);
                        // FileName—p‚ÌƒCƒxƒ“ƒgƒAƒNƒZƒX
                        if (FileName != null) {
                            if (m_synchronizingObject.InvokeRequired) {
                                m_synchronizingObject.Invoke(FileName, new object[] { this, new StringEventArgs(useableFileName) });
                            }
                            else {
                                FileName(this, new StringEventArgs(useableFileName));
                            }
                        }
                        // Ý’èƒŒƒ“ƒW‚ÌŽæ‚èo‚µ
                        int startIndex = Math.Min(item.StartTime, _peakData.Length);
                        startIndex = Math.Max(startIndex, 0);
                        int stopIndex = Math.Min(item.StopTime, _peakData.Length);
                        stopIndex = Math.Max(stopIndex, 0);
                        long startNano = GetNanoFromIndex(startIndex);
                        long stopNano = GetNanoFromIndex(stopIndex);
                        m_extractor.SetRange(startNano, stopNano);
                        // ƒtƒF[ƒhŽí•Ê‚©‚çƒtƒ‰ƒO‚Ö‚ÌšÝŠ·
                        bool fadeIn = false;
                        bool fadeOut = false;
                        switch (item.FadeType) {
                            case cUEditItem.Fade.In:
                                fadeIn = true;
                                break;
                            case cUEditItem.Fade.Out:
                                fadeOut = true;
                                break;
                            case cUEditItem.Fade.InOut:
                                fadeIn = true;
                                fadeOut = true;
                                break;
                            case cUEditItem.Fade.None:
                                break;
                            default:
                                break;
                        }
                        // Normalize
                        int peak = short.MinValue;
                        if (normalizeEach) {
                            for (int j = startIndex; j <= stopIndex && j < _peakData.Length; j++) {
                                peak = peak > _peakData[j] ? peak : _peakData[j];
                            }
                        }
                        else {
                            for (int j = 0; j < _peakData.Length; j++) {
                                peak = peak > _peakData[j] ? peak : _peakData[j];
                            }
                        }
                        // Gain that would lift the peak to 0 in decibel terms: 10^(-peak/20).
                        // Example: peak -6 gives about 1.995; peak 0 gives 1.
                        float gain = (float)(1 / Math.Pow(10, (peak / 20.0)));
                        // Fade-out start measured from the item start, in index units (times are
                        // multiplied by 10). Example: start 100, stop 400, fadeOutTime 5 gives 400
                        // - 100 - 50 = 250.
                        int fadeOutPosition = item.StopTime - item.StartTime - fadeOutTime * 10;
                        // ƒtƒBƒ‹ƒ^ƒOƒ‰ƒt‚Ö‚ÌƒZƒbƒg
                        m_extractor.SetGainFilter(normalizeOnOff, gain, fadeIn, fadeOut, fadeInTime * 10, fadeOutPosition, fadeOutTime * 10);
                        m_extractor.Start(filePath);
                        // The flag is checked only after Start returns, so the item being written
                        // when cancelled still reaches its end, but the later tag step is skipped.
                        if (m_cancel) {
                            break;
                        }
                        new cUMp3infp(filePath, item.MusicTitle, item.VocalName);
                    }
                }
                return !m_cancel;
            }
            finally {
                if (m_extractor != null) {
                    m_extractor.Percentage -= new PercentageEventHandler(extractor_Percentage);
                    m_extractor.Dispose();
                    m_extractor = null;
                }
            }
        }

        /// <summary>
        /// ƒtƒ@ƒCƒ‹‚ð‰æÍ‚·‚éˆ—‚ðŽÀs‚·‚é
        /// </summary>
        public bool StartAnalysis(int threshold, bool overwrite) {
            m_cancel = false;
            try {
                // The analysis reads the source directly when it can seek or a substitute exists.
                // Otherwise it decodes through the PCM AVI codec into _editableFilePath, which is
                // deleted again if cancelled.
                bool insteadExist = cUPathUtility.InsteadExist(_filePath);
                bool canMediaSeek = cUSoundGraph.CanMediaSeek(_filePath);
                // True only when saved data exists and the caller did not ask to overwrite it.
                bool attribute = cUPathUtility.AttributeExist(_filePath) && !overwrite;

                if (canMediaSeek || insteadExist) {
                    m_analysis = new cUSoundAnalysis(_filePath, null);
                    m_analysis.Percentage += new PercentageEventHandler(analysis_Percentage);
                    m_analysis.Start();
                }
                else { // Mpeg TS‚È‚ç
                    string id = MusicExtractor.Properties.Resources.cUSoundGraph_PCMAVIFileName;
                    cUCodec codec = m_detectableCodecs[id];
                    m_analysis = new cUSoundAnalysis(_filePath, codec);
                    m_analysis.Percentage += new PercentageEventHandler(analysis_Percentage);
                    m_analysis.StartwithFile(_editableFilePath);
                    if (m_cancel) {
                        File.Delete(_editableFilePath);
                    }
                }
                // Results are skipped only when cancelled while saved data exists, so the values
                // loaded in the constructor stay. A cancelled run with no saved data still takes
                // whatever the analysis produced.
                if (!m_cancel || !attribute) {
                    _peakData = m_analysis.ExecuteDB();
                    // The sync position must be computed after _peakData is replaced, since it
                    // scans the new array.
                    m_syncroPosition = CalcurateSyncroPosition(threshold);
                    _channels = m_analysis.WaveFormat.nChannels;
                    _bitsPerSample = m_analysis.WaveFormat.wBitsPerSample;
                    _samplesPerSec = m_analysis.WaveFormat.nSamplesPerSec;
                    CreateConnectIndex();
                }
                return !m_cancel;
            }
            finally {
                if (m_analysis != null) {
                    m_analysis.Percentage -= new PercentageEventHandler(analysis_Percentage);
                    m_analysis.Dispose();
                    m_analysis = null;
                }
            }
        }

        /// <summary>
        /// Either worker may be null when nothing is running; the flag is set first so loops see it
        /// as soon as their current step ends.
        /// </summary>
        public void CancelProcess() {
            m_cancel = true;
            if (m_extractor != null) {
                m_extractor.Stop();
            }
            if (m_analysis != null) {
                m_analysis.Stop();
            }
        }

        /// <summary>
        /// Probes _filePath + ".000", ".001", … and stops at the first missing one; the directory's
        /// file count only caps the probing. Example: durations 300 and 250 give [300, 550].
        /// </summary>
        private void CreateConnectIndex() {
            int id = 0;
            List<int> connectIndexList = new List<int>();
            string[] listPathes = Directory.GetFiles(Path.GetDirectoryName(_filePath));
            for (int i = 0; i < listPathes.Length; i++) {
                // Pads to three digits by taking the last three characters: 7 becomes "007", 12
                // becomes "0012" and then "012".
                string item = "00" + i.ToString();
                string connectPath = _filePath + "." + item.Substring(item.Length - 3);
                if (!File.Exists(connectPath)) {
                    break;
                }
                id += cUSoundGraph.GetDurationAsIndex(connectPath);
                connectIndexList.Add(id);
            }
            // Reset first so that, with no companion files, an older array does not remain.
            _connectIndex = null;
            if (connectIndexList.Count > 0) {
                _connectIndex = connectIndexList.ToArray();
            }
        }

        public bool IsReadonlyAttribute() {
            string fullPath = cUPathUtility.GetAttributeFilePath(_filePath);
            if (File.Exists(fullPath)) {
                FileAttributes att = File.GetAttributes(fullPath);
                return ((att & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
            }
            return false;
        }

        /// <summary>
        /// Clears read-only first so the writer can replace the file, then saves version, peaks,
        /// format, optional connect entries and both lists. Requires _peakData to be loaded.
        /// </summary>
        public void WriteAttribute() {
            SetReadonlyAttribute(false);
            string fullPath = cUPathUtility.GetAttributeFilePath(_filePath);
            LInifileWriter iw = new LInifileWriter(fullPath);
            iw.AddParam(k_sectionVolumeData, "version", "300");
            sbyte[] data = new sbyte[_peakData.Length];
            for (int i = 0; i < data.Length; i++) {
                // Narrowing cast; a value such as 200 would not read back as 200.
                data[i] = (sbyte)_peakData[i];
            }
            iw.AddSBytes(k_sectionVolumeData, "volumearray", data);
            iw.AddParam(k_sectionVolumeData, "channels", _channels.ToString());
            iw.AddParam(k_sectionVolumeData, "bitspersample", _bitsPerSample.ToString());
            iw.AddParam(k_sectionVolumeData, "samplespersec", _samplesPerSec.ToString());
            // Written only when companion files exist; ReadAttribute treats a missing count as no
            // connect data.
            if (_connectIndex != null) {
                iw.AddParam(k_sectionVolumeData, "connectcount", _connectIndex.Length.ToString());
                for (int i = 0; i < _connectIndex.Length; i++) {
                    iw.AddParam(k_sectionVolumeData, "connectindex" + i.ToString(), _connectIndex[i].ToString());
                }
            }

            WriteListAttribute(iw);
            iw.Write();
        }

        /// <summary>
        /// Does nothing when the file is missing or already in the requested state, and keeps every
        /// other attribute bit.
        /// </summary>
        private void SetReadonlyAttribute(bool readOnly) {
            string fullPath = cUPathUtility.GetAttributeFilePath(_filePath);
            if (File.Exists(fullPath)) {
                FileAttributes att = File.GetAttributes(fullPath);
                if (readOnly) {
                    if ((att & FileAttributes.ReadOnly) != FileAttributes.ReadOnly) {
                        File.SetAttributes(fullPath, att | FileAttributes.ReadOnly);
                    }
                }
                else {
                    if ((att & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                        File.SetAttributes(fullPath, att & (~FileAttributes.ReadOnly));
                    }
                }
            }
        }

        /// <summary>
        /// cUListfileWriter is passed where an LInifileWriter is expected, so it shares the key
        /// scheme; list files carry only the lists and the sync position, not volume data.
        /// </summary>
        public void WriteListFile(string listPath) {
            cUListfileWriter iw = new cUListfileWriter(listPath);
            WriteListAttribute(iw);
            iw.Write();
        }

        /// <summary>
        /// Both lists use the same keys with an index suffix. Bool and enum values go out via
        /// ToString so ReadListAttribute can parse them back with bool.Parse and Enum.Parse.
        /// </summary>
        private void WriteListAttribute(LInifileWriter iw) {
            // ’Šo‚·‚éƒŠƒXƒg‚ð•Û‘¶
            int total = _extractList.Count;
            iw.AddParam(k_sectionExtractList, "extractcount", total.ToString());
            for (int i = 0; i < total; i++) {
                cUEditItem item = _extractList[i];
                iw.AddParam(k_sectionExtractList, "adopt" + i.ToString(), item.Adopt.ToString());
                iw.AddParam(k_sectionExtractList, "musictitle" + i.ToString(), item.MusicTitle);
                iw.AddParam(k_sectionExtractList, "vocalname" + i.ToString(), item.VocalName);
                iw.AddParam(k_sectionExtractList, "starttime" + i.ToString(), item.StartTime.ToString());
                iw.AddParam(k_sectionExtractList, "stoptime" + i.ToString(), item.StopTime.ToString());
                iw.AddParam(k_sectionExtractList, "fadetype" + i.ToString(), item.FadeType.ToString());
            }
            // ’ŠoƒŠƒXƒg‚ð•Û‘¶
            int adoptCount = _adoptList.Count;
            iw.AddParam(k_sectionAdoptList, "adoptcount", adoptCount.ToString());
            for (int i = 0; i < adoptCount; i++) {
                cUEditItem item = _adoptList[i];
                iw.AddParam(k_sectionAdoptList, "adopt" + i.ToString(), item.Adopt.ToString());
                iw.AddParam(k_sectionAdoptList, "musictitle" + i.ToString(), item.MusicTitle);
                iw.AddParam(k_sectionAdoptList, "vocalname" + i.ToString(), item.VocalName);
                iw.AddParam(k_sectionAdoptList, "starttime" + i.ToString(), item.StartTime.ToString());
                iw.AddParam(k_sectionAdoptList, "stoptime" + i.ToString(), item.StopTime.ToString());
                iw.AddParam(k_sectionAdoptList, "fadetype" + i.ToString(), item.FadeType.ToString());
            }
            // “¯Šúˆÿ’u‚ð•Û‘¶
            iw.AddParam(k_sectionSyncronous, "syncroposition", m_syncroPosition.ToString());
        }

        /// <summary>
        /// Writes one Shift_JIS line per adopt item as title TAB vocal, joined by CRLF with no
        /// trailing line break; ReadTextFile reads this layout.
        /// </summary>
        public void WriteTextFile(string listPath) {
            using (StreamWriter sw = new StreamWriter(listPath, false, Encoding.GetEncoding("Shift_JIS"))) {
                string[] fileNames = new string[_adoptList.Count];
                for (int i = 0; i < _adoptList.Count; i++) {
                    cUEditItem item = _adoptList[i];
                    fileNames[i] = item.MusicTitle + "\t" + item.VocalName;
                }
                string text = string.Join("\r\n", fileNames);
                sw.Write(text);
            }
        }

        /// <summary>
        /// Widens the stored sbytes back to ints. Format fields use TryParse and become 0 when
        /// missing, but once connectcount parses every connectindex entry must parse too.
        /// </summary>
        private void ReadAttribute() {
            string fullPath = cUPathUtility.GetAttributeFilePath(_filePath);
            LInifileReader ir = new LInifileReader(fullPath);
            ir.Read();
            sbyte[] data = ir.GetSBytes(k_sectionVolumeData, "volumearray");
            _peakData = new int[data.Length];
            for (int i = 0; i < data.Length; i++) {
                _peakData[i] = data[i];
            }
            int.TryParse(ir.GetParam(k_sectionVolumeData, "channels"), out _channels);
            int.TryParse(ir.GetParam(k_sectionVolumeData, "bitspersample"), out _bitsPerSample);
            int.TryParse(ir.GetParam(k_sectionVolumeData, "samplespersec"), out _samplesPerSec);
            int count = 0;
            // On failure TryParse sets count to 0 and _connectIndex keeps its prior value.
            if (int.TryParse(ir.GetParam(k_sectionVolumeData, "connectcount"), out count)) {
                _connectIndex = new int[count];
                for (int i = 0; i < count; i++) {
                    _connectIndex[i] = int.Parse(ir.GetParam(k_sectionVolumeData, "connectindex" + i.ToString()));
                }
            }

            ReadListAttribute(ir);
        }

        /// <summary>
        /// The lists are replaced only when the reader reports success; otherwise they stay
        /// untouched.
        /// </summary>
        public void ReadListFile(string listPath) {
            cUListfileReader ir = new cUListfileReader(listPath);
            if (ir.Read()) {
                ReadListAttribute(ir);
            }
        }

        /// <summary>
        /// Each list is cleared before parsing, and any missing or malformed key throws, so a
        /// failure partway leaves a partial list.
        /// </summary>
        private void ReadListAttribute(LInifileReader ir) {
            _extractList.Clear();
            int extractCount = int.Parse(ir.GetParam(k_sectionExtractList, "extractcount"));
            for (int i = 0; i < extractCount; i++) {
                cUEditItem item = new cUEditItem();
                item.Adopt = bool.Parse(ir.GetParam(k_sectionExtractList, "adopt" + i.ToString()));
                item.MusicTitle = ir.GetParam(k_sectionExtractList, "musictitle" + i.ToString());
                item.VocalName = ir.GetParam(k_sectionExtractList, "vocalname" + i.ToString());
                item.StartTime = int.Parse(ir.GetParam(k_sectionExtractList, "starttime" + i.ToString()));
                item.StopTime = int.Parse(ir.GetParam(k_sectionExtractList, "stoptime" + i.ToString()));
                item.FadeType = (cUEditItem.Fade)Enum.Parse(typeof(cUEditItem.Fade), ir.GetParam(k_sectionExtractList, "fadetype" + i.ToString()));
                _extractList.Add(item);
            }
            _adoptList.Clear();
            int adoptCount = int.Parse(ir.GetParam(k_sectionAdoptList, "adoptcount"));
            for (int i = 0; i < adoptCount; i++) {
                cUEditItem item = new cUEditItem();
                item.Adopt = bool.Parse(ir.GetParam(k_sectionAdoptList, "adopt" + i.ToString()));
                item.MusicTitle = ir.GetParam(k_sectionAdoptList, "musictitle" + i.ToString());
                item.VocalName = ir.GetParam(k_sectionAdoptList, "vocalname" + i.ToString());
                item.StartTime = int.Parse(ir.GetParam(k_sectionAdoptList, "starttime" + i.ToString()));
                item.StopTime = int.Parse(ir.GetParam(k_sectionAdoptList, "stoptime" + i.ToString()));
                item.FadeType = (cUEditItem.Fade)Enum.Parse(typeof(cUEditItem.Fade), ir.GetParam(k_sectionAdoptList, "fadetype" + i.ToString()));
                _adoptList.Add(item);
            }
            m_syncroPosition = int.Parse(ir.GetParam(k_sectionSyncronous, "syncroposition"));
        }

        /// <summary>
        /// Renames existing adopt items by position only. Extra lines or extra items are ignored.
        /// Because empty fields are dropped, a line "\tName" sets the title, not the vocal, to
        /// Name.
        /// </summary>
        public void ReadTextFile(string listPath) {
            using (StreamReader sr = new StreamReader(listPath, Encoding.GetEncoding("Shift_JIS"))) {
                string text = sr.ReadToEnd();
                string[] items = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                int length = items.Length < _adoptList.Count ? items.Length : _adoptList.Count;
                for (int i = 0; i < length; i++) {
                    string[] item = items[i].Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    cUEditItem edit = _adoptList[i];
                    if (item.Length > 0) {
                        edit.MusicTitle = item[0];
                    }
                    if (item.Length > 1) {
                        edit.VocalName = item[1];
                    }
                }
            }
        }

        /// <summary>
        /// Finds sound spans: a rising crossing (below threshold, then at or above it) marks a
        /// start; a falling crossing ends a span at i + 1. Only spans longer than extractSpan * 10
        /// indices are kept. Example: span 3, rise at 100, fall at 140 gives 141 - 100 = 41 &gt;
        /// 30, so [100, 141].
        /// </summary>
        private List<int[]> ExterctList(int threshold, int extractSpan) {
            int extractInterval = extractSpan * 10;
            List<int[]> rangeList = new List<int[]>();

            int startIndex = 0;
            int stopIndex = 0;

            // –O‚Ì‚½‚ß1‚Âꂸƒ‹[ƒv‚ð‰ñ‚·
            for (int i = 0; i < _peakData.Length - 1; i++) {
                if (threshold > _peakData[i] && threshold <= _peakData[i + 1]) {
                    // ‰ºŒÀŒÀŠE’l‚ð’´‚¦‚½‚ÆŽv‚í‚ê‚é“_
                    startIndex = i;
                }
                if (threshold < _peakData[i] && threshold >= _peakData[i + 1]) {
                    // ãŒÀŒÀŠE’l‚ð’´‚¦‚½‚ÆŽv‚í‚ê‚é“_
                    stopIndex = i + 1;
                    if (stopIndex - startIndex > extractInterval) {
                        int[] range = new int[2];
                        range[0] = startIndex;
                        range[1] = stopIndex;
                        // ‰¹‚ª—¬‚ê‚éŠúŠÔ‚Ìî•ñ(Index)
                        rangeList.Add(range);
                        // After a kept span startIndex equals stopIndex. A short span leaves
                        // startIndex alone, and the next rise overwrites it, so short bursts are
                        // dropped.
                        startIndex = i + 1;
                    }
                }
            }
            // ‰¹‚ª‡‚ê‚È‚©‚Á‚½ê‡‚Ì‚½‚ß‚ÉÅŒã‚Ì”‚ðŽæ‚èž‚Þ
            if (startIndex > stopIndex) {
                int[] range = new int[2];
                range[0] = startIndex;
                range[1] = _peakData.Length - 1;
                rangeList.Add(range);
            }

            return rangeList;
        }

        /// <summary>
        /// Rebuilds the extract list from detection at threshold and at threshold + 20. A span is
        /// kept only when some higher-threshold span has an endpoint inside it. The target is
        /// reselected by its old position.
        /// </summary>
        public void ExtractItems(int threshold, int extractSpan) {
            int extractInterval = extractSpan * 10;

            // Captured before the list is cleared. If that position no longer exists, _targetItem
            // keeps pointing at the removed item, so IsExtractMode becomes false.
            int targetIndex = _extractList.IndexOf(_targetItem);

            List<int[]> rangeList = ExterctList(threshold, extractSpan);
            List<int[]> lowRangeList = ExterctList(threshold + 20, extractSpan);
            List<int[]> extractRangeList = new List<int[]>();

            foreach (int[] range in rangeList) {
                // Œë·”»’è
                foreach (int[] lowRange in lowRangeList) {
                    // Inclusive endpoint test. Example: range [100, 300] and low range [150, 250]
                    // match on the first clause.
                    if ((range[0] <= lowRange[0] && lowRange[0] <= range[1]) ||
                        (range[0] <= lowRange[1] && lowRange[1] <= range[1])) {
                        extractRangeList.Add(range);
                        break;
                    }
                }
            }

            _extractList.Clear();
            foreach (int[] range in extractRangeList) {
                // Repeats the length filter because the trailing span from ExterctList is added
                // without checking its length.
                if ((range[1] - range[0]) > extractInterval) {
                    // ‹È–¼‚ÆƒAƒ‹ƒoƒ€‚Ì–¼‘O‚Ì¶¬ƒŠƒXƒg
                    cUEditItem item = new cUEditItem();
                    // Each item is added before the next name is generated, so consecutive items
                    // get consecutive free numbers.
                    item.MusicTitle = CreateMusicTitle();
                    item.VocalName = CreateVocalName();
                    item.StartTime = range[0];
                    item.StopTime = range[1];
                    item.FadeType = cUEditItem.Fade.None;
                    _extractList.Add(item);
                }
            }
            if (targetIndex >= 0 && targetIndex < _extractList.Count) {
                _targetItem = _extractList[targetIndex];
            }
        }

        /// <summary>
        /// Drops extract items whose start or stop lies inside any adopt item (inclusive). An
        /// extract item that fully encloses an adopt item has neither end inside and is kept.
        /// Survivors are then renamed.
        /// </summary>
        public void RemoveOverlapItems() {
            List<cUEditItem> removeItems = new List<cUEditItem>();
            // adoptItem‚Æ”äŠr‚µ‚È‚ª‚çextractItem‚ÌStretStop‚ÌˆÊ’u‚ª’Ç‰Á‚³‚ê‚½“_‚Åíœ
            foreach (cUEditItem extractItem in _extractList) {
                foreach (cUEditItem adoptItem in _adoptList) {
                    if ((extractItem.StartTime >= adoptItem.StartTime && extractItem.StartTime <= adoptItem.StopTime) ||
                        (extractItem.StopTime >= adoptItem.StartTime && extractItem.StopTime <= adoptItem.StopTime)) {
                        removeItems.Add(extractItem);
                        break;
                    }
                }
            }
            foreach (cUEditItem removeItem in removeItems) {
                _extractList.Remove(removeItem);
            }
            // Blanking every name first lets CreateMusicTitle hand out the lowest free numbers
            // again instead of skipping numbers the survivors still hold.
            foreach (cUEditItem extractItem in _extractList) {
                extractItem.MusicTitle = "";
                extractItem.VocalName = "";
            }
            foreach (cUEditItem extractItem in _extractList) {
                extractItem.MusicTitle = CreateMusicTitle();
                extractItem.VocalName = CreateVocalName();
            }
        }

        /// <summary>
        /// Clamps both ends into 0..Length, converts them to time units, then stops, sets the range
        /// and starts. Needs CreatePlayer and loaded _peakData.
        /// </summary>
        private void PlayRange(int startIndex, int stopIndex) {
            startIndex = Math.Min(startIndex, _peakData.Length);
            startIndex = Math.Max(startIndex, 0);
            stopIndex = Math.Min(stopIndex, _peakData.Length);
            stopIndex = Math.Max(stopIndex, 0);

            long startNano = GetNanoFromIndex(startIndex);
            long stopNano = GetNanoFromIndex(stopIndex);

            // ‡ˆÇî•ñ‚Ì§Œä
            m_player.Stop();
            m_player.SetRange(startNano, stopNano);
            m_player.Start();
        }

        // PlayRange‚ÌŒÄo‚µƒ‰ƒbƒp
        public void PlayByIndex(int index) {
            PlayRange(index, _peakData.Length);
        }

        public void ForceStopPlaying() {
            m_player.ForceStop();
        }

        public void StopPlaying() {
            m_player.Stop();
        }

        /// <summary>
        /// –{“ª‚É‚ ‚é–ñ”•ªŠÜ‚Ü‚é”Ä‚ðÄ¶‚·‚é
        /// </summary>
        public void PlayStartPosition(int partPlayTime) {
            if (_targetItem != null) {
                PlayRange(_targetItem.StartTime, _targetItem.StartTime + partPlayTime * 10);
            }
        }

        /// <summary>
        /// –{––‚É‚ ‚é–ñ”•ªŠÜ‚Ü‚é”Ä‚ðÄ¶‚·‚é
        /// </summary>
        public void PlayStopPosition(int partPlayTime) {
            if (_targetItem != null) {
                PlayRange(_targetItem.StopTime - partPlayTime * 10, _targetItem.StopTime);
            }
        }

        /// <summary>
        /// PEAK’l‚ð‰º‰ñ‚é“_‚ð’T‚·(‚‚Ž¦µ) ƒ‰ƒXƒg’Šo’†‚Ì‚Ý”O‚Ì‚½‚ßˆÓ–¡‚ ‚è
        /// </summary>
        public void StartPeakSearchForword(int threshold) {
            if (IsExtractMode() && _peakData != null) {
                int currentTime = _targetItem.StartTime;
                for (int i = currentTime + 1; i < _targetItem.StopTime && i + 1 < _peakData.Length; i++) {
                    if (threshold > _peakData[i] && threshold <= _peakData[i + 1]) {
                        _targetItem.StartTime = i;
                        return;
                    }
                }
            }
        }

        ///<summary>
        /// PEAK’l‚ð‰º‰ñ‚é“_‚ð’T‚·(‚›’Üµ) ƒ‰ƒXƒg’Šo’†‚Ì‚Ý”O‚Ì‚½‚ßˆÓ–¡‚ ‚è
        /// </summary>
        public void StartPeakSearchBack(int threshold) {
            if (IsExtractMode() && _peakData != null) {
                int currentTime = _targetItem.StartTime;
                for (int i = currentTime - 2; i >= 0; i--) {
                    if (threshold > _peakData[i] && threshold <= _peakData[i + 1]) {
                        _targetItem.StartTime = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// PEAK’l‚ðã‰ñ‚é“_‚ð’T‚·(‚‚Ž¦µ) ƒ‰ƒXƒg’Šo’†‚Ì‚Ý”O‚Ì‚½‚ßˆÓ–¡‚ ‚è
        /// </summary>
        public void StopPeakSearchForword(int threshold) {
            if (IsExtractMode() && _peakData != null) {
                int currentTime = _targetItem.StopTime;
                for (int i = currentTime + 1; i < _peakData.Length - 1; i++) {
                    if (threshold < _peakData[i] && threshold >= _peakData[i+1]) {
                        _targetItem.StopTime = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// PEAK’l‚ðã‰ñ‚é“_‚ð’T‚·(‚›’Üµ) ƒ‰ƒXƒg’Šo’†‚Ì‚Ý”O‚Ì‚½‚ßˆÓ–¡‚ ‚è
        /// </summary>
        public void StopPeakSearchBack(int threshold) {
            if (IsExtractMode() && _peakData != null) {
                int currentTime = _targetItem.StopTime;
                for (int i = currentTime - 2; i > _targetItem.StartTime; i--) {
                    if (threshold < _peakData[i] && threshold >= _peakData[i+1]) {
                        _targetItem.StopTime = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Žæ‚èo‚µŽžŠÔ‚ð•ÏX‚·‚é(Item‚Ì‰Šú’l100‚Æ‚·‚ê‚Î1”@= 0.1•b)
        /// delta—¼•ûŒü
        /// </summary>
        public void StartTimeDelta(int delta) {
            if (IsExtractMode()) {
                if (delta < 0) {
                    _targetItem.StartTime = Math.Max(0, _targetItem.StartTime + delta);
                } else {
                    _targetItem.StartTime = Math.Min(_targetItem.StopTime, _targetItem.StartTime + delta);
                }
            }
        }

        /// <summary>
        /// Žæ‚èo‚µŽžŠÔ‚ð•ÏX‚·‚é(Item‚Ì‰Šú’l100‚Æ‚·‚ê‚Î1”@= 0.1•b)
        /// delta—¼•ûŒü
        /// </summary>
        public void StopTimeDelta(int delta) {
            if (IsExtractMode()) {
                if (delta < 0) {
                    _targetItem.StopTime = Math.Max(_targetItem.StartTime, _targetItem.StopTime + delta);
                } else {
                    _targetItem.StopTime = Math.Min(_peakData.Length, _targetItem.StopTime + delta);
                }
            }
        }

        /// <summary>
        /// Joins the target's end to the start of the next extract item; does nothing for the last
        /// item.
        /// </summary>
        public void CopyToStartTimeFromStopTime() {
            if (IsExtractMode()) {
                int index = _extractList.IndexOf(_targetItem);
                if (_extractList.Count - 1 > index) {
                    _extractList[index + 1].StartTime = _targetItem.StopTime;
                }
            }
        }

        /// <summary>
        /// Moves the target into the adopt list in start order. Unless combining is requested, it
        /// also drops extract items wholly inside the target. Then it selects the extract item now
        /// at the old position, or the last one, and returns its index, or -1 when the list is
        /// empty.
        /// </summary>
        public int MoveToAdoptList(bool isCombineOverlap) {
            int currentIndex = 0;
            if (IsExtractMode()) {
                currentIndex = _extractList.IndexOf(_targetItem);
                _extractList.Remove(_targetItem);
                bool inserted = false;
                for (int i = 0; i < _adoptList.Count; i++) {
                    if (_targetItem.StartTime < _adoptList[i].StartTime) {
                        _adoptList.Insert(i, _targetItem);
                        inserted = true;
                        break;
                    }
                }
                if (!inserted) {
                    _adoptList.Add(_targetItem);
                }
                if (!isCombineOverlap) {
                    List<cUEditItem> overlapItems = new List<cUEditItem>();
                    for (int i = 0; i < _extractList.Count; i++) {
                        cUEditItem item = _extractList[i];
                        // Both ends of the item lie within the target's inclusive span. Example:
                        // target [100, 300] removes [150, 200] but keeps [250, 350].
                        if ((_targetItem.StartTime <= item.StartTime && _targetItem.StopTime >= item.StartTime) &&
                            (_targetItem.StartTime <= item.StopTime && _targetItem.StopTime >= item.StopTime)) {
                            overlapItems.Add(item);
                        }
                    }
                    foreach (cUEditItem overlapItem in overlapItems) {
                        _extractList.Remove(overlapItem);
                    }
                }
            }
            // After the removal, the item that followed the moved target sits at currentIndex.
            // When not in extract mode currentIndex is 0, so the first item is selected.
            if (_extractList.Count > currentIndex) {
                // ƒŠƒXƒg‚ÌŽŸ‚Ì€–Ú‚ðTarget‚É‚·‚é
                _targetItem = _extractList[currentIndex];
            } else if (_extractList.Count > 0) {
                _targetItem = _extractList[_extractList.Count - 1];
            } else {
                _targetItem = null;
                return -1;
            }
            return _extractList.IndexOf(_targetItem);
        }

        /// <summary>
        /// Mirror of MoveToAdoptList without overlap removal; the next selection and the returned
        /// index come from the adopt list.
        /// </summary>
        public int MoveToExtractList() {
            int currentIndex = 0;
            if (IsAdoptMode()) {
                currentIndex = _adoptList.IndexOf(_targetItem);
                _adoptList.Remove(_targetItem);
                bool inserted = false;
                for (int i = 0; i < _extractList.Count; i++) {
                    if (_targetItem.StartTime < _extractList[i].StartTime) {
                        _extractList.Insert(i, _targetItem);
                        inserted = true;
                        break;
                    }
                }
                if (!inserted) {
                    _extractList.Add(_targetItem);
                }
            }
            if (_adoptList.Count > currentIndex) {
                _targetItem = _adoptList[currentIndex];
            } else if (_adoptList.Count > 0) {
                _targetItem = _adoptList[_adoptList.Count - 1];
            } else {
                _targetItem = null;
                return -1;
            }

            return _adoptList.IndexOf(_targetItem);
        }

        public void PlayTargetItem() {
            if (_targetItem != null) {
                PlayRange(_targetItem.StartTime, _targetItem.StopTime);
            }
        }

        /// <summary>
        /// Splits at index: the target keeps [start, index], and a copy with the same title, vocal
        /// and fade takes [index, oldStop], inserted right after it. Example: [100, 400] split at
        /// 250 gives [100, 250] and [250, 400].
        /// </summary>
        public void SplitTargetItem(int index) {
            if (IsExtractMode()) {
                cUEditItem newEdit = new cUEditItem();
                newEdit.MusicTitle = _targetItem.MusicTitle;
                newEdit.VocalName = _targetItem.VocalName;
                newEdit.StartTime = index;
                newEdit.StopTime = _targetItem.StopTime;
                newEdit.FadeType = _targetItem.FadeType;
                _targetItem.StopTime = index;
                int currentIndex = _extractList.IndexOf(_targetItem);
                _extractList.Insert(currentIndex + 1, newEdit);
            }
        }

        /// <summary>
        /// Items are collected before any removal, so every index refers to the list as passed in;
        /// removing by index in the loop would shift later positions. An out-of-range index throws
        /// before anything is removed.
        /// </summary>
        public void RemoveExtractList(int[] indeces) {
            List<cUEditItem> removeList = new List<cUEditItem>();
            foreach (int index in indeces) {
                removeList.Add(_extractList[index]);
            }
            foreach (cUEditItem item in removeList) {
                _extractList.Remove(item);
            }
            // Clears the selection if it was among the removed items; a selection in the adopt
            // list is cleared too, since the test only checks the extract list.
            if (!IsExtractMode()) {
                _targetItem = null;
            }
        }

        public void RemoveAdoptList(int[] indeces) {
            List<cUEditItem> removeList = new List<cUEditItem>();
            foreach (int index in indeces) {
                removeList.Add(_adoptList[index]);
            }
            foreach (cUEditItem item in removeList) {
                _adoptList.Remove(item);
            }
            if (!IsAdoptMode()) {
                _targetItem = null;
            }
        }

        public void ClearExtractList() {
            _extractList.Clear();
            _targetItem = null;
        }

        public void ClearAdoptList() {
            _adoptList.Clear();
            _targetItem = null;
        }

        /// <summary>
        /// New ten-index item starting at displayIndex with fresh default names. It is inserted
        /// after every item with an equal or smaller start, becomes the target, and its position is
        /// returned.
        /// </summary>
        public int AddAssignItem(int displayIndex) {
            cUEditItem item = new cUEditItem();
            item.MusicTitle = CreateMusicTitle();
            item.VocalName = CreateVocalName();
            item.StartTime = displayIndex;
            item.StopTime = displayIndex + 10;
            _targetItem = item;
            bool inserted = false;
            for (int i = 0; i < _extractList.Count; i++) {
                if (_targetItem.StartTime < _extractList[i].StartTime) {
                    _extractList.Insert(i, _targetItem);
                    inserted = true;
                    break;
                }
            }
            if (!inserted) {
                _extractList.Add(_targetItem);
            }
            return _extractList.IndexOf(_targetItem);
        }

        /// <summary>
        /// When the target is an extract item, the new item duplicates its span and fade but gets
        /// fresh names; otherwise it is a ten-index item at centerIndex.
        /// </summary>
        public int AddEmptyItem(int centerIndex) {
            cUEditItem item = new cUEditItem();
            item.MusicTitle = CreateMusicTitle();
            item.VocalName = CreateVocalName();
            if (_targetItem != null && IsExtractMode()) {
                item.StartTime = _targetItem.StartTime;
                item.StopTime = _targetItem.StopTime;
                item.FadeType = _targetItem.FadeType;
            } else {
                item.StartTime = centerIndex;
                item.StopTime = centerIndex + 10;
            }
            _targetItem = item;
            bool inserted = false;
            for (int i = 0; i < _extractList.Count; i++) {
                if (_targetItem.StartTime < _extractList[i].StartTime) {
                    _extractList.Insert(i, _targetItem);
                    inserted = true;
                    break;
                }
            }
            if (!inserted) {
                _extractList.Add(_targetItem);
            }
            return _extractList.IndexOf(_targetItem);
        }

        /// <summary>
        /// Numbering here starts at 0, whereas CreateMusicTitle starts at 1; it runs only while the
        /// target is in the extract list.
        /// </summary>
        public void RenumberExtractList() {
            if (IsExtractMode()) {
                for (int i = 0; i < _extractList.Count; i++) {
                    cUEditItem edit = _extractList[i];
                    edit.MusicTitle = MusicExtractor.Properties.Resources.cUMusicManipulator_defaultTitleName + i.ToString();
                    edit.VocalName = MusicExtractor.Properties.Resources.cUMusicManipulator_defaultVocalName + i.ToString();
                }
            }
        }

        public void RenumberAdoptList() {
            if (IsAdoptMode()) {
                for (int i = 0; i < _adoptList.Count; i++) {
                    cUEditItem edit = _adoptList[i];
                    edit.MusicTitle = MusicExtractor.Properties.Resources.cUMusicManipulator_defaultTitleName + i.ToString();
                    edit.VocalName = MusicExtractor.Properties.Resources.cUMusicManipulator_defaultVocalName + i.ToString();
                }
            }
        }

        /// <summary>
        /// Recomputes the first crossing on the current data and shifts every adopt item by the
        /// difference from the saved position, snapping each end to a nearby minimum. Example:
        /// saved 120, new 150 gives delta 30, so a start of 400 is snapped around 430. The extract
        /// list is not moved.
        /// </summary>
        public void AutoSyncronise(int threshold) {
            int startPosition = CalcurateSyncroPosition(threshold);
            int delta = startPosition - m_syncroPosition;
            foreach (cUEditItem item in _adoptList) {
                item.StartTime = SearchMinimumPosition(item.StartTime + delta);
                item.StopTime = SearchMinimumPosition(item.StopTime + delta);
            }
            m_syncroPosition = startPosition;
        }

        /// <summary>
        /// Shifts all adopt items so the first one starts at syncPosition before snapping; the
        /// saved sync position is left unchanged.
        /// </summary>
        public void ManualSyncronise(int syncPosition) {
            if (_adoptList.Count > 0) {
                cUEditItem edit = _adoptList[0];
                int delta = syncPosition - edit.StartTime;
                foreach (cUEditItem item in _adoptList) {
                    item.StartTime = SearchMinimumPosition(item.StartTime + delta);
                    item.StopTime = SearchMinimumPosition(item.StopTime + delta);
                }
            }
        }

        /// <summary>
        /// Returns the plain names CreateFileName builds, without folder or uniquifying, so they
        /// can differ from the names ExtractMusic writes when files already exist.
        /// </summary>
        public List<string> CreateExtractFilePath(string codecName) {
            List<string> extractFilePathList = new List<string>();
            cUCodec codec = m_detectableCodecs[codecName];
            foreach (cUEditItem item in _adoptList) {
                if (item.Adopt) {
                    // ’Šo‚·‚éƒtƒ@ƒCƒ‹‚ÌÝ’è
                    string fileName = CreateFileName(item, codec.Extension);
                    extractFilePathList.Add(fileName);
                }
            }
            return extractFilePathList;
        }

        /// <summary>
        /// Lowest level in the data, or -128 when none is loaded.
        /// </summary>
        public int CreateNoiseFloorValue() {
            if (_peakData != null) {
                int value = _peakData[0];
                for (int i = 0; i < _peakData.Length; i++) {
                    value = Math.Min(value, _peakData[i]);
                }
                return value;
            }
            return -128;
        }

        /// <summary>
        /// A null target gives false, because IndexOf finds no match.
        /// </summary>
        public bool IsExtractMode() {
            return _extractList.IndexOf(_targetItem) >= 0;
        }

        public bool IsAdoptMode() {
            return _adoptList.IndexOf(_targetItem) >= 0;
        }

        /// <summary>
        /// —^‚¦‚çê‚½Index‚ðŠÜ‚Þê‡
        /// </summary>
        public cUEditItem GetIncludeExtractItem(int index) {
            foreach (cUEditItem item in _extractList) {
                if (item.StartTime < index && item.StopTime > index) {
                    return item;
                }
            }
            return null;
        }

        public cUEditItem GetIncludeAdoptItem(int index) {
            foreach (cUEditItem item in _adoptList) {
                if (item.StartTime < index && item.StopTime > index) {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// First rising crossing of the threshold, or 0 when there is none, which is
        /// indistinguishable from a crossing at index 0.
        /// </summary>
        private int CalcurateSyncroPosition(int threshold) {

            for (int i = 0; i < _peakData.Length - 1; i++) {
                if (threshold > _peakData[i] && threshold <= _peakData[i + 1]) {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the default title plus the smallest number from 1 unused in either list.
        /// Example: with 1, 2 and 4 taken it returns 3. It always ends because the lists are
        /// finite.
        /// </summary>
        private string CreateMusicTitle() {
            string baseItem = MusicExtractor.Properties.Resources.cUMusicManipulator_defaultTitleName;
            int counter = 1;
            while (true) {
                string item = baseItem + counter.ToString();
                bool used = false;
                foreach (cUEditItem extractItem in _extractList) {
                    if (extractItem.MusicTitle == item) {
                        used = true;
                        break;
                    }
                }
                if (!used) {
                    foreach (cUEditItem adoptItem in _adoptList) {
                        if (adoptItem.MusicTitle == item) {
                            used = true;
                            break;
                        }
                    }
                }
                if (!used) {
                    return item;
                }
                counter++;
            }
        }

        /// <summary>
        /// Same search as CreateMusicTitle, over vocal names.
        /// </summary>
        private string CreateVocalName() {
            string baseItem = MusicExtractor.Properties.Resources.cUMusicManipulator_defaultVocalName;
            int counter = 1;
            while (true) {
                string item = baseItem + counter.ToString();
                bool used = false;
                foreach (cUEditItem extractItem in _extractList) {
                    if (extractItem.VocalName == item) {
                        used = true;
                        break;
                    }
                }
                if (!used) {
                    foreach (cUEditItem adoptItem in _adoptList) {
                        if (adoptItem.VocalName == item) {
                            used = true;
                            break;
                        }
                    }
                }
                if (!used) {
                    return item;
                }
                counter++;
            }
        }
        
        /// <summary>
        /// Each index is 1,000,000 time units. Casting to long before multiplying avoids int
        /// overflow. Example: index 3000 gives 3,000,000,000, which exceeds int.MaxValue.
        /// </summary>
        private long GetNanoFromIndex(int index) {
            return (long)index * (100000000L / 100);
        }

        /// <summary>
        /// Builds "Title(Vocal).ext"; the parenthesised part is omitted only when VocalName equals
        /// the empty string.
        /// </summary>
        private string CreateFileName(cUEditItem edit, string extention) {
            string fileName = edit.MusicTitle;
            if (edit.VocalName != string.Empty) {
                fileName += "(" + edit.VocalName + ")";
            }
            fileName += "." + extention;
            return fileName;
        }

        /// <summary>
        /// Clamps the position into the data, then returns the index of the smallest value within
        /// two indices on either side. On a tie with the centre the centre wins; otherwise the
        /// earliest lower value wins. Example: values -30, -35, -20, -35, -25 around centre 50
        /// return 49.
        /// </summary>
        private int SearchMinimumPosition(int startPos) {
            startPos = Math.Max(0, Math.Min(startPos, _peakData.Length - 1));
            int prevStart = startPos < 2 ? 0 : startPos - 2;
            int nextStart = startPos > _peakData.Length - 3 ? _peakData.Length - 1 : startPos + 2;
            int minValue = _peakData[startPos];
            int returnIndex = startPos;
            for (int i = prevStart; i <= nextStart; i++) {
                if (minValue > _peakData[i]) {
                    minValue = _peakData[i];
                    returnIndex = i;
                }
            }
            return returnIndex;
        }

        /// <summary>
        /// The setter stores the caller's list object itself, so later changes on either side are
        /// shared.
        /// </summary>
        public List<cUEditItem> ExtractList {
            get { return _extractList; }
            set { _extractList = value; }
        }

        public List<cUEditItem> AdoptList {
            get { return _adoptList; }
            set { _adoptList = value; }
        }

        /// <summary>
        /// Replacing the array directly skips the format and sync updates that StartAnalysis
        /// performs.
        /// </summary>
        public int[] PeakData {
            get { return _peakData; }
            set { _peakData = value; }
        }

        public string FilePath {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public cUEditItem TargetItem {
            get { return _targetItem; }
            set { _targetItem = value; }
        }

        public int Channels {
            get { return _channels; }
        }

        public int BitsPerSample {
            get { return _bitsPerSample; }
        }

        public int SamplesPerSec {
            get { return _samplesPerSec; }
        }

        public int[] ConnectIndex {
            get { return _connectIndex; }
        }

        /// <summary>
        /// Any out-of-range index, such as -1 from a cleared selection, sets the target to null.
        /// </summary>
        public void SetTergetFromExtract(int index) {
            if (index >= 0 && index < _extractList.Count) {
                _targetItem = _extractList[index];
            }
            else {
                _targetItem = null;
            }
        }

        public void SetTergetFromAdopt(int index) {
            if (index >= 0 && index < _adoptList.Count) {
                _targetItem = _adoptList[index];
            }
            else {
                _targetItem = null;
            }
        }

        public void SetMusicTitle(string musicTitle) {
            if (_targetItem != null) {
                _targetItem.MusicTitle = musicTitle;
            }
        }

        public void SetVocalName (string vocalName) {
            if (_targetItem != null) {
                _targetItem.VocalName = vocalName;
            }
        }

        public void SetStartTime(int startTime) {
            if (_targetItem != null) {
                _targetItem.StartTime = startTime;
            }
        }

        public void SetStopTime(int stopTime) {
            if (_targetItem != null) {
                _targetItem.StopTime = stopTime;
            }
        }

        public void SetFadeType(cUEditItem.Fade fadeType) {
            if (_targetItem != null) {
                _targetItem.FadeType = fadeType;
            }
        }

        /// <summary>
        /// True when another extract item lies wholly inside the target's inclusive span; partial
        /// overlaps do not count. Requires a non-null target.
        /// </summary>
        public bool IsOverlapTargetItem() {
            for (int i = 0; i < _extractList.Count; i++) {
                cUEditItem item = _extractList[i];
                    if (item != _targetItem && (_targetItem.StartTime <= item.StartTime && _targetItem.StopTime >= item.StartTime) &&
                        (_targetItem.StartTime <= item.StopTime && _targetItem.StopTime >= item.StopTime)) {
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes extract items wholly inside the target and widens the target to the min and max
        /// of all their ends. Example: target [100, 300] with [150, 200] gives min 100 and max 300,
        /// so that item is removed and the bounds stay.
        /// </summary>
        public void CombineOverlapItems() {
            List<cUEditItem> combineItems = new List<cUEditItem>();
            int minValue = _targetItem.StartTime;
            int maxValue = _targetItem.StopTime;
            for (int i = 0; i < _extractList.Count; i++) {
                cUEditItem item = _extractList[i];
                if (item != _targetItem && (_targetItem.StartTime <= item.StartTime && _targetItem.StopTime >= item.StartTime) &&
                    (_targetItem.StartTime <= item.StopTime && _targetItem.StopTime >= item.StopTime)) {
                    minValue = minValue < item.StartTime ? minValue : item.StartTime;
                    maxValue = maxValue > item.StartTime ? maxValue : item.StartTime;
                    minValue = minValue < item.StopTime ? minValue : item.StopTime;
                    maxValue = maxValue > item.StopTime ? maxValue : item.StopTime;
                    combineItems.Add(item);
                }
            }
            foreach (cUEditItem item in combineItems) {
                _extractList.Remove(item);
            }
            _targetItem.StartTime = minValue;
            _targetItem.StopTime = maxValue;
        }
    }
}
