/*
 * Runs the editor window for one audio file. A cUMusicManipulator holds the peak data, the extract
 * list, the adopt list and the current target item, and every menu, toolbar, shortcut key, list
 * view and volume-map event becomes a call on it. Handlers follow one pattern: an execute… method
 * changes that model and queues the refresh routines it made stale on m_updater, then the handler
 * calls m_updater.UpdateView to run them. Positions are integer indexes of one tenth of a second,
 * turned into hh:mm:ss.ff text by CreateTimeString and back through TimeSpan parsing. Settings and
 * the title dictionary come from the cOEditors hierarchy attached through IReferenceObject before
 * Load, and closing stores the window layout, calls WriteAttribute and raises a detach
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Collections;

using MusicExtractor.Properties;

namespace MusicExtractor
{
  public partial class fUEditorWindow : Form, IReferenceObject
  {

    /// <summary>
    /// Collects the refresh routines that need to run; each handler ends with UpdateView on it. Its
    /// ExtractSelections and AdoptSelections carry the list rows to reselect after a rebuild, and
    /// its Supress flag gates the selection and check handlers.
    /// </summary>
    private cUEditorWindowUpdater m_updater = new cUEditorWindowUpdater();

    /// <summary>
    /// Created in the constructor and set to null in executeClose, so no method may use it after
    /// the window has closed.
    /// </summary>
    private cUMusicManipulator m_musicManipulator; // cUMusicManipulator型の変数を宣言。
    /// <summary>
    /// One progress dialog is shared by analysis and extraction. Each shows it, runs the long call
    /// and hides it in a finally block, then reads DialogStatus to learn whether the user
    /// cancelled.
    /// </summary>
    private fUProgressDialog m_progressDialog = new fUProgressDialog(); // fUProgressDialog型の変数を宣言＆初期化。

    /// <summary>
    /// Stays null until IReferenceObject.FirstAttachObject runs. Load and executeClose check it
    /// first, but many execute methods read it directly, so attachment must happen before the user
    /// can act.
    /// </summary>
    private cUEditorsProperty m_editorsProperty; // cUEditorsProperty型の変数を宣言。

    /// <summary>
    /// The parent editors object. It supplies the option dialog, the title extractor and the
    /// title/vocal dictionary; it is also set in FirstAttachObject.
    /// </summary>
    private cOEditors m_editors;

    /// <summary>
    /// Builds the controls, registers every refresh routine once, opens the music file and
    /// subscribes to the manipulator and progress events. executeClose removes these subscriptions
    /// again.
    /// </summary>
    public fUEditorWindow(string filePath)
    {
      InitializeComponent();

      // 個別に行う更新の登録
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateStopTimeLabel));

      // The list views, text boxes, fade selector, both volume maps and the labels each get a
      // refresh routine here. Later code names only the ones it needs through AddUpdateInfo.
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));

      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateNoiseFloorLabel));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateTitleExtractToolStripMenuItem));
      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateToolStripStatusLabel));

      m_updater.OrderUpdateInfo(new UpdateViewInfo(UpdateListIndicator));

      // The designer's initial size becomes the minimum, so the user can enlarge the window but
      // never shrink it below the layout drawn in InitializeComponent.
      this.MinimumSize = Size;

      // Progress events feed the shared progress dialog. Playback events move the detail map's
      // position marker and the status text.
      m_musicManipulator = new cUMusicManipulator(filePath);
      m_musicManipulator.FileName += new StringEventHandler(m_musicManipulator_FileName);
      m_musicManipulator.Percentage += new PercentageEventHandler(m_musicManipulator_Percentage);

      m_musicManipulator.PlayStop += new EventHandler(m_musicManipulator_PlayStop);
      m_musicManipulator.TimeStamp += new TimeStampEventHandler(m_musicManipulator_TimeStamp);

      // A cancel click in the progress dialog is forwarded to the manipulator so that a running
      // analysis or extraction can stop.
      m_progressDialog.CancelEvent += new fUProgressDialog.CancelEventHandler(m_progressDialog_CancelEvent);

      //タイトルの最後に、編集対象の音楽ファイルを付与する。
      Text += Path.GetFileName(filePath);

    }

    /// <summary>
    /// Restores the saved window size and column widths. By this point FirstAttachObject must
    /// already have supplied the property object.
    /// </summary>
    private void fUEditorWindow_Load(object sender, EventArgs e)
    {
      // With no attached property object the designer layout stays as it is and nothing is
      // restored.
      if (m_editorsProperty != null)
      {
        // 設定値の取得
        if (m_editorsProperty.FormWidth != 0 && m_editorsProperty.FormHight != 0)
        {
          // A size is applied only when both stored values are nonzero, so a first run with unset
          // settings (0, 0) keeps the designer size.
          this.Size = new Size(m_editorsProperty.FormWidth, m_editorsProperty.FormHight);
        }

        // Each width is applied only when the stored value is positive, so a column with no saved
        // width keeps its designer width. The same rule holds for all twelve columns.
        if (m_editorsProperty.ExtractMusicTitleColumn > 0)
        {
          ctlExtractMusicTitleColumnHeader.Width = m_editorsProperty.ExtractMusicTitleColumn;
        }
        if (m_editorsProperty.ExtractVocalNameColumn > 0)
        {
          ctlExtractVocalNameColumnHeader.Width = m_editorsProperty.ExtractVocalNameColumn;
        }
        if (m_editorsProperty.ExtractStartTimeColumn > 0)
        {
          ctlExtractStartTimeColumnHeader.Width = m_editorsProperty.ExtractStartTimeColumn;
        }
        if (m_editorsProperty.ExtractStopTimeColumn > 0)
        {
          ctlExtractStopTimeColumnHeader.Width = m_editorsProperty.ExtractStopTimeColumn;
        }
        if (m_editorsProperty.ExtractSpanTimeColumn > 0)
        {
          ctlExtractSpanTimeColumnHeader.Width = m_editorsProperty.ExtractSpanTimeColumn;
        }
        if (m_editorsProperty.ExtractFadeTypeColumn > 0)
        {
          ctlExtractFadeTypeColumnHeader.Width = m_editorsProperty.ExtractFadeTypeColumn;
        }

        if (m_editorsProperty.AdoptMusicTitleColumn > 0)
        {
          ctlAdoptMusicTitleColumnHeader.Width = m_editorsProperty.AdoptMusicTitleColumn;
        }
        if (m_editorsProperty.AdoptVocalNameColumn > 0)
        {
          ctlAdoptVocalNameColumnHeader.Width = m_editorsProperty.AdoptVocalNameColumn;
        }
        if (m_editorsProperty.AdoptStartTimeColumn > 0)
        {
          ctlAdoptStartTimeColumnHeader.Width = m_editorsProperty.AdoptStartTimeColumn;
        }
        if (m_editorsProperty.AdoptStopTimeColumn > 0)
        {
          ctlAdoptStopTimeColumnHeader.Width = m_editorsProperty.AdoptStopTimeColumn;
        }
        if (m_editorsProperty.AdoptSpanTimeColumn > 0)
        {
          ctlAdoptSpanTimeColumnHeader.Width = m_editorsProperty.AdoptSpanTimeColumn;
        }
        if (m_editorsProperty.AdoptFadeTypeColumn > 0)
        {
          ctlAdoptFadeTypeColumnHeader.Width = m_editorsProperty.AdoptFadeTypeColumn;
        }

        // Queues the developer-mode visibility of the title extractor items and runs the refresh
        // straight away, because no user event has triggered an UpdateView yet.
        this.m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateTitleExtractToolStripMenuItem));
        this.m_updater.UpdateView();
      }

    }

    /// <summary>
    /// All shutdown work in executeClose runs before the base class raises Closed.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      executeClose();

      base.OnClosed(e);
    }

    /// <summary>
    /// SampleTime is in seconds; multiplying by 10 gives the marker in tenth-second indexes. For
    /// example, 12.34 s becomes 123.4, and the int cast truncates it to 123.
    /// </summary>
    private void m_musicManipulator_TimeStamp(object sender, TimeStampEventArgs e)
    {
      ctlDetailVolumeMap.Marker = (int)(e.SampleTime * 10);

      ctlToolStripStatusLabel.Text = Resources.fUEditorWindow_playTimeHeader + CreateTimeString(e.SampleTime);
    }

    /// <summary>
    /// When playback stops, the marker returns to 0 and the status text is cleared.
    /// executeScrollPlayPosition treats a marker of 0 as "nothing to scroll to".
    /// </summary>
    private void m_musicManipulator_PlayStop(object sender, EventArgs e)
    {
      ctlDetailVolumeMap.Marker = 0; 

      ctlToolStripStatusLabel.Text = "";
    }

    /// <summary>
    /// Forwards the manipulator's progress value to the shared dialog.
    /// </summary>
    private void m_musicManipulator_Percentage(object sender, PercentageEventArgs e)
    {
      m_progressDialog.SetPercentage(e.Percentage);
    }

    private void m_musicManipulator_FileName(object sender, StringEventArgs e)
    {
      m_progressDialog.ctlCommentLabel.Text = Resources.fUEditorWindow_saveExtractFile.Replace("@1", "\"" + e.Text + "\"");
    }

    /// <summary>
    /// The null check covers a cancel that arrives after executeClose has already released the
    /// manipulator.
    /// </summary>
    private void m_progressDialog_CancelEvent(object sender, EventArgs e)
    {
      if (m_musicManipulator != null)
      {
        m_musicManipulator.CancelProcess();
      }
    }

    /// <summary>
    /// Runs the close sequence. Playback stops first, then the layout is stored, then
    /// WriteAttribute runs, and only then are the handlers detached and the manipulator disposed;
    /// WriteAttribute needs the manipulator alive, so this order must hold.
    /// </summary>
    private void executeClose()
    {
      // Playback stops before anything else so no TimeStamp or PlayStop event reaches controls
      // that are being torn down.
      m_musicManipulator.ForceStopPlaying();

      // Stores the current window size and all twelve column widths; Load reads these values back
      // the next time an editor opens.
      if (m_editorsProperty != null)
      {
        m_editorsProperty.FormHight = this.Height;
        m_editorsProperty.FormWidth = this.Width;

        m_editorsProperty.ExtractMusicTitleColumn = ctlExtractMusicTitleColumnHeader.Width;
        m_editorsProperty.ExtractVocalNameColumn = ctlExtractVocalNameColumnHeader.Width;
        m_editorsProperty.ExtractStartTimeColumn = ctlExtractStartTimeColumnHeader.Width;
        m_editorsProperty.ExtractStopTimeColumn = ctlExtractStopTimeColumnHeader.Width;
        m_editorsProperty.ExtractSpanTimeColumn = ctlExtractSpanTimeColumnHeader.Width;
        m_editorsProperty.ExtractFadeTypeColumn = ctlExtractFadeTypeColumnHeader.Width;

        m_editorsProperty.AdoptMusicTitleColumn = ctlAdoptMusicTitleColumnHeader.Width;
        m_editorsProperty.AdoptVocalNameColumn = ctlAdoptVocalNameColumnHeader.Width;
        m_editorsProperty.AdoptStartTimeColumn = ctlAdoptStartTimeColumnHeader.Width;
        m_editorsProperty.AdoptStopTimeColumn = ctlAdoptStopTimeColumnHeader.Width;
        m_editorsProperty.AdoptSpanTimeColumn = ctlAdoptSpanTimeColumnHeader.Width;
        m_editorsProperty.AdoptFadeTypeColumn = ctlAdoptFadeTypeColumnHeader.Width;
      }

      // In developer mode this may show a notice about short adopted items before the data is
      // written.
      executeIgnoreSaveCheckbox();

      // A read-only file is written only if the user answers Yes; otherwise WriteAttribute is
      // called without asking.
      if (m_musicManipulator.IsReadonlyAttribute())
      {
        if (MessageBox.Show(Resources.fUEditorWindow_isReadonlyAttribute,
                              Resources.Application_Name,
                              MessageBoxButtons.YesNo,
                              MessageBoxIcon.Question
                              ) == DialogResult.Yes)
        {
          m_musicManipulator.WriteAttribute();
        }
      }
      else
      {
        m_musicManipulator.WriteAttribute();
      }

      // Removes the same four subscriptions the constructor added.
      m_musicManipulator.FileName -= new StringEventHandler(m_musicManipulator_FileName);
      m_musicManipulator.Percentage -= new PercentageEventHandler(m_musicManipulator_Percentage);

      m_musicManipulator.PlayStop -= new EventHandler(m_musicManipulator_PlayStop);
      m_musicManipulator.TimeStamp -= new TimeStampEventHandler(m_musicManipulator_TimeStamp);

      // After this the field is null, so any event or handler that still runs must not reach the
      // manipulator.
      m_musicManipulator.Dispose();
      m_musicManipulator = null;

      m_progressDialog.CancelEvent -= new fUProgressDialog.CancelEventHandler(m_progressDialog_CancelEvent);

      // Tells listeners in the object hierarchy that this window has detached.
      NotifyDetachEvent(this);
    }

    /// <summary>
    /// 採用リストに対して、タイトル文字列を適用する。
    /// </summary>
    /// <param name="titles">適用するタイトル文字列</param>
    public void ExecuteApplyTitle(string[] titles)
    {
      // Titles are matched to adopt items by position. Items beyond titles.Length keep their
      // values, and titles beyond the adopt list count are ignored.
      for (int index = 0; index < m_musicManipulator.AdoptList.Count; index++)
      {
        cUEditItem cutItem = m_musicManipulator.AdoptList[index];

        if (index < titles.Length)
        {
          string title = titles[index];

          // "Song(Singer)" splits into "Song" and "Singer)", and removing ")" gives the vocal name
          // "Singer". A title with no "(" becomes the whole music title with an empty vocal name.
          // A third or later segment after another "(" is dropped.
          string[] musicVocals = title.Split('(');

          if (musicVocals.Length > 1)
          {
            cutItem.MusicTitle = musicVocals[0];
            cutItem.VocalName = musicVocals[1].Replace(")", "");
          }
          else
          {
            cutItem.MusicTitle = titles[index];
            cutItem.VocalName = "";
          }
        }
      }

      // Only the adopt list view is queued; the caller has to trigger UpdateView for it to appear.
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
    }

    /// <summary>
    /// Asks for a destination folder, then checks every output file name the manipulator would
    /// create for the configured codec. One No to an overwrite prompt cancels the whole extraction,
    /// not just that file.
    /// </summary>
    private void executeStartExtractWithDialog()
    {
      if (cptExtractFolderBrowserDialog.ShowDialog() == DialogResult.OK)
      {
        string folder = cptExtractFolderBrowserDialog.SelectedPath;

        // Without a property object the overwrite check is skipped, and executeStartExtract then
        // does nothing either, because it checks the same field.
        if (m_editorsProperty != null)
        {
          List<string> extractFilePaths = m_musicManipulator.CreateExtractFilePath(m_editorsProperty.Codec);

          // CreateExtractFilePath returns names only; each is combined with the chosen folder
          // before the existence test.
          foreach (string file in extractFilePaths)
          {
            string extractFilePath = System.IO.Path.Combine(folder, file);

            if (System.IO.File.Exists(extractFilePath))
            {
              string notifyMessage = Resources.fUEditorWindow_overwriteNotify.Replace("@1", "\"" + file + "\"");

              if (MessageBox.Show(notifyMessage,
                                    Resources.Application_Name,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question
                                    ) == DialogResult.No)
              {
                // Leaves before extraction starts, so no file is written for any item.
                return;
              }
            }
          }
        }

        // 音楽ファイルの抽出開始
        executeStartExtract(folder);
      }
    }

    // 音楽ファイルの抽出
    private bool executeStartExtract(string folder)
    {
      // 楽曲の抽出処理

      try
      {

        // Codec, normalisation flags and fade durations all come from the editor properties; with
        // none attached, nothing is extracted and the method still returns true.
        if (m_editorsProperty != null)
        {

          // The dialog is shown before ExtractMusic. The manipulator's Percentage and FileName
          // events update it while the call runs.
          m_progressDialog.Show();

          m_musicManipulator.ExtractMusic(folder,
                                              m_editorsProperty.Codec,
                                              m_editorsProperty.IsNormalize,
                                              m_editorsProperty.IsEachNormalize,
                                              m_editorsProperty.FadeInTime,
                                              m_editorsProperty.FadeOutTime
                                              );

          // A cancelled dialog makes the method return false. The finally block still hides the
          // dialog.
          if (m_progressDialog.DialogStatus == DialogResult.Cancel)
          {
            return false;
          }
        }
      }
      finally
      {
        // Hiding in finally keeps the dialog from staying on screen when ExtractMusic throws.
        m_progressDialog.Hide();
      }

      return true;

    }

    // 解析の開始
    public bool ExecuteStartAnalysis()
    {
      // Chooses between reusing stored results and running a new analysis, based on
      // cUPathUtility.AttributeExist, cUSoundGraph.CanMediaSeek and cUPathUtility.InsteadExist for
      // the file path.
      string path = m_musicManipulator.FilePath;
      
      // When AttributeExist reports true, the peak data is available without analysis as long as
      // the media is seekable or InsteadExist holds; only then does the fast branch create the
      // player and feed both maps.
      if (cUPathUtility.AttributeExist(path))
      {
        // In the fast branch both maps get the peak data, the global map also gets the noise
        // floor, and both get ConnectIndex, after which the labels and both lists are queued for
        // refresh.
        if (cUSoundGraph.CanMediaSeek(path)
          || cUPathUtility.InsteadExist(path))
        {
          m_musicManipulator.CreatePlayer();

          ctlGlobalVolumeMap.SetData(m_musicManipulator.PeakData, m_musicManipulator.CreateNoiseFloorValue());
          ctlDetailVolumeMap.SetData(m_musicManipulator.PeakData);

          ctlGlobalVolumeMap.SetConnectIndex(m_musicManipulator.ConnectIndex);
          ctlDetailVolumeMap.SetConnectIndex(m_musicManipulator.ConnectIndex);

          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateNoiseFloorLabel));
          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeLabel));
          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));

          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateToolStripStatusLabel));

          return true;
        }
        else
        {
          // When neither condition holds, analysis runs without overwrite, so the existing item
          // lists are not rebuilt.
          return executeAnalysisActually(false);
        }
      }
      else
      {
        // When AttributeExist reports false, analysis runs with overwrite, which also rebuilds the
        // extract list through executeExtractItems.
        return executeAnalysisActually(true);
      }
    }

    // 抽出情報の再作成
    private bool executeAnalysisActually(bool overwrite)
    {

      // Runs the analysis and, unless it was cancelled, creates the player and loads the new peak
      // data into both maps. Returns false on cancel and leaves the maps as they were.
      if (executeAnalysis(overwrite))
      {
        m_musicManipulator.CreatePlayer();

        // Only an overwriting analysis regenerates the extract items from the threshold and span
        // settings; a non-overwriting one keeps the lists as they are.
        if (overwrite)
        {
          this.executeExtractItems();
        }

        // SetData runs after executeExtractItems, so the maps get the fresh peak data before the
        // queued map refreshes run in UpdateView.
        ctlGlobalVolumeMap.SetData(m_musicManipulator.PeakData, m_musicManipulator.CreateNoiseFloorValue());
        ctlDetailVolumeMap.SetData(m_musicManipulator.PeakData);
        ctlGlobalVolumeMap.SetConnectIndex(m_musicManipulator.ConnectIndex);
        ctlDetailVolumeMap.SetConnectIndex(m_musicManipulator.ConnectIndex);

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateNoiseFloorLabel));
        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeLabel));
        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateToolStripStatusLabel));

        return true;
      }

      return false;
    }

    /// <summary>
    /// Reanalysis from the menu, toolbar or Ctrl+B always overwrites, but only after the user
    /// confirms.
    /// </summary>
    private void executeAnswerReanalysis()
    {
      if (MessageBox.Show(Resources.fUEditorWindow_reanalysisStart,
                            Resources.Application_Name,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                            ) == DialogResult.Yes)
      {
        executeAnalysisActually(true);
      }
    }

    /// <summary>
    /// Shows the progress dialog with the file name and runs StartAnalysis with the configured
    /// threshold. It returns false when the user cancelled through the dialog.
    /// </summary>
    private bool executeAnalysis(bool overwrite)
    {
      // ピーク情報の作成処理

      try
      {

        // Only the file name, not the full path, goes into the progress message's @1 placeholder.
        string titleString = Path.GetFileName(m_musicManipulator.FilePath);

        m_progressDialog.ctlCommentLabel.Text = Resources.fUEditorWindow_progressAnalysis.Replace("@1", "\"" + titleString + "\"");

        m_progressDialog.Show();

        // m_editorsProperty is read without a null check here, so analysis needs the hierarchy to
        // be attached already.
        m_musicManipulator.StartAnalysis(m_editorsProperty.ExtractThreshold, overwrite);

        if (m_progressDialog.DialogStatus == DialogResult.Cancel)
        {
          return false;
        }

      }
      finally
      {
        // Hiding in finally keeps the dialog from staying visible when StartAnalysis throws.
        m_progressDialog.Hide();
      }

      return true;
    }

    /// <summary>
    /// Offers "&lt;audio file name&gt;.lst" as the default name; for "show.ts" that is "show.lst".
    /// The manipulator writes the file only if the user confirms the dialog.
    /// </summary>
    private void executeWriteListFile()
    {
      cptSaveListFileDialog.FileName = Path.GetFileNameWithoutExtension(m_musicManipulator.FilePath) + ".lst";
      cptSaveListFileDialog.Filter = Resources.fUEditorWindow_listFileFilter;
      cptSaveListFileDialog.DefaultExt = "lst";
      cptSaveListFileDialog.Title = Resources.Application_Name + "-" + Resources.fUEditorWindow_listFileSave;

      if (cptSaveListFileDialog.ShowDialog() == DialogResult.OK)
      {
        m_musicManipulator.WriteListFile(cptSaveListFileDialog.FileName);
      }
    }

    /// <summary>
    /// After a list file is read, both list views are queued, because reading can change either
    /// list.
    /// </summary>
    private void executeReadListFile()
    {
      cptOpenListFileDialog.Filter = Resources.fUEditorWindow_listFileFilter;
      cptOpenListFileDialog.DefaultExt = "lst";
      cptOpenListFileDialog.Title = Resources.Application_Name + "-" + Resources.fUEditorWindow_listFileOpen;

      if (cptOpenListFileDialog.ShowDialog() == DialogResult.OK)
      {
        m_musicManipulator.ReadListFile(cptOpenListFileDialog.FileName);
        
        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      }
    }

    /// <summary>
    /// Writes the titles as text; the default name is the audio file name with ".txt". The save
    /// dialog is shared with list saving, so every field is set again on each call.
    /// </summary>
    private void executeWriteTextFile()
    {
      cptSaveListFileDialog.FileName = Path.GetFileNameWithoutExtension(m_musicManipulator.FilePath) + ".txt";
      cptSaveListFileDialog.Filter = Resources.fUEditorWindow_txtFileFilter;
      cptSaveListFileDialog.DefaultExt = "txt";
      cptSaveListFileDialog.Title = Resources.Application_Name + "-" + Resources.fUEditorWindow_textFileOpen;

      if (cptSaveListFileDialog.ShowDialog() == DialogResult.OK)
      {
        m_musicManipulator.WriteTextFile(cptSaveListFileDialog.FileName);
      }
    }

    /// <summary>
    /// Reading a text file refreshes only the adopt list view, since the titles are applied to
    /// adopted items.
    /// </summary>
    private void executeReadTextFile()
    {
      cptOpenListFileDialog.Filter = Resources.fUEditorWindow_txtFileFilter;
      cptOpenListFileDialog.DefaultExt = "txt";
      cptOpenListFileDialog.Title = Resources.Application_Name + "-" + Resources.fUEditorWindow_textFileOpen;

      if (cptOpenListFileDialog.ShowDialog() == DialogResult.OK)
      {
        m_musicManipulator.ReadTextFile(cptOpenListFileDialog.FileName);

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      }
    }

    /// <summary>
    /// Rebuilds the extract list from the peak data with the threshold and span options, then
    /// queues every view that shows items or the current target.
    /// </summary>
    private void executeExtractItems()
    {
      // item の抽出
      m_musicManipulator.ExtractItems(m_editorsProperty.ExtractThreshold, m_editorsProperty.ExtractSpan);

      // オーバラップ情報の削除
      if (m_editorsProperty.IsIgnoreOverlap == false)
      {
        // Overlapping items are removed unless the IsIgnoreOverlap option is set.
        m_musicManipulator.RemoveOverlapItems();
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    /// <summary>
    /// Plays from a tenth-second index and queues the focus routine so the indicator panels follow
    /// the manipulator's mode.
    /// </summary>
    private void executePlayByIndex(int index)
    {
      // 音楽ファイルの再生
      m_musicManipulator.PlayByIndex(index);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    /// <summary>
    /// Stops playback and queues the status label, which then shows the wave format again instead
    /// of the play time.
    /// </summary>
    private void executePlayStop()
    {
      m_musicManipulator.StopPlaying();

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateToolStripStatusLabel));
    }

    /// <summary>
    /// A negative index, as sent when the list loses its selection, clears the target item. Either
    /// way the editing controls and maps are queued to show the new target.
    /// </summary>
    private void executeSelectExtractList(int listIndex)
    {
      if (listIndex >= 0)
      {
        m_musicManipulator.SetTergetFromExtract(listIndex);
      }
      else
      {
        m_musicManipulator.TargetItem = null;
      }

      // Scrolls the detail map so the new target's start is visible; nothing scrolls when there is
      // no target.
      executeScrollStartRange();

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListIndicator));
    }
    /// <summary>
    /// Works like executeSelectExtractList, but also passes the adopt index to the editors object
    /// for the title extractor.
    /// </summary>
    private void executeSelectAdoptList(int listIndex)
    {
      if (listIndex >= 0)
      {
        m_musicManipulator.SetTergetFromAdopt(listIndex);

        if (m_editors != null)
        {
          m_editors.ExecuteSelectTitleExtracor(listIndex);
        }
      }
      else
      {
        m_musicManipulator.TargetItem = null;
      }

      executeScrollStartRange();

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListIndicator));
    }

    /// <summary>
    /// Changes the title of the current target and queues both lists, because the target may sit in
    /// either one.
    /// </summary>
    private void executeMusicTitleApply(string musicTitle)
    {
      m_musicManipulator.SetMusicTitle(musicTitle);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
    }

    private void executeVocalNameApply(string vocalName)
    {
      m_musicManipulator.SetVocalName(vocalName);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
    }

    /// <summary>
    /// Offers to merge overlapping items. It asks only when the IsCombineOverlap option is on and
    /// the manipulator reports that the target overlaps another item.
    /// </summary>
    private void executeCombineOverlap()
    {
      if (m_editorsProperty.IsCombineOverlap && m_musicManipulator.IsOverlapTargetItem())
      {

        if (MessageBox.Show(Resources.fUEditorWindow_combineOverlapItems,
                              Resources.Application_Name,
                              MessageBoxButtons.YesNo,
                              MessageBoxIcon.Question
                              ) == DialogResult.Yes)
        {
          m_musicManipulator.CombineOverlapItems();
        }
      }
    }

    /// <summary>
    /// Only active in extract mode. Text that TimeSpan cannot parse makes the box show the target's
    /// stored time again instead of changing it.
    /// </summary>
    private void executeStartTimeApply(string startTime)
    {
      if (m_musicManipulator.IsExtractMode())
      {

        TimeSpan time;

        // "00:01:30.50" parses to 90,500 ms; dividing by 100 gives index 905, that is 90.5 s in
        // tenth-second units.
        if (TimeSpan.TryParse(startTime, out time))
        {
          executeStartTimeAssign((int)(time.TotalMilliseconds / 100));
          if (m_editorsProperty.IsAutoPlay)
          {
            executePlayStartPosition();
          }
          executeScrollStartRange();

          executeCombineOverlap();
        }
        else
        {
          // Invalid text is overwritten by the refresh, so the user sees the last valid value.
          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
        }
      }
    }

    /// <summary>
    /// Sets the start time directly by index, without peak search or autoplay, and queues both
    /// lists and both maps.
    /// </summary>
    private void executeStartTimeAssign(int index)
    {

      m_musicManipulator.SetStartTime(index);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    /// <summary>
    /// Used when the detail map supplies the index. The time boxes and list focus are queued as
    /// well, because the change did not come from typing in a box.
    /// </summary>
    private void executeStartTimeAssignWithLostFocus(int index)
    {
      executeStartTimeAssign(index);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    /// <summary>
    /// Mirrors executeStartTimeApply for the stop time, with the same tenth-second conversion and
    /// the same fallback on invalid text.
    /// </summary>
    private void executeStopTimeApply(string stopTime)
    {
      if (m_musicManipulator.IsExtractMode())
      {

        TimeSpan time;

        if (TimeSpan.TryParse(stopTime, out time))
        {
          executeStopTimeAssign((int)(time.TotalMilliseconds / 100));
          if (m_editorsProperty.IsAutoPlay)
          {
            executePlayStopPosition();
          }
          executeScrollStopRange();

          executeCombineOverlap();
        }
        else
        {
          m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));
        }
      }
    }

    /// <summary>
    /// Sets the stop time by index and queues both lists and both maps.
    /// </summary>
    private void executeStopTimeAssign(int index)
    {
      m_musicManipulator.SetStopTime(index);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    private void executeStopTimeAssignWithLostFocus(int index)
    {
      executeStopTimeAssign(index);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    /// <summary>
    /// The combo box index is cast straight to cUEditItem.Fade. The four combo entries and the enum
    /// values must therefore stay in the same order.
    /// </summary>
    private void executeFadeTypeApply(int selectIndex)
    {
      m_musicManipulator.SetFadeType((cUEditItem.Fade)selectIndex);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
    }

    /// <summary>
    /// 開始位置の前後を「再生時間間隔」で区切って再生する。
    /// </summary>
    private void executePlayStartPosition()
    {
      // Plays around the start position for the configured PartPlayTime, then scrolls the start
      // into view.
      m_musicManipulator.PlayStartPosition(m_editorsProperty.PartPlayTime);

      executeScrollStartRange();
    }

    /// <summary>
    /// The stop-side counterpart: plays around the stop position and scrolls it into view.
    /// </summary>
    private void executePlayStopPosition()
    {
      m_musicManipulator.PlayStopPosition(m_editorsProperty.PartPlayTime);

      executeScrollStopRange();
    }

    /// <summary>
    /// With delta 0 the start moves to the next or previous peak found with the extraction
    /// threshold; a nonzero delta moves it by that many indexes. Only the peak search path runs
    /// autoplay, scrolling and the overlap prompt.
    /// </summary>
    private void executeStartPeakSearch(bool forword, int delta)
    {
      // 開始位置の選択
      int threshold = m_editorsProperty.ExtractThreshold;

      if (forword)
      {
        if (delta == 0)
        {
          m_musicManipulator.StartPeakSearchForword(threshold);
          if (m_editorsProperty.IsAutoPlay)
          {
            executePlayStartPosition();
          }
          executeScrollStartRange();
          executeCombineOverlap();
        }
        else
        {
          // The Shift-clicked buttons pass delta 1, so the start moves by one index (0.1 s)
          // without a search; the back button negates it.
          m_musicManipulator.StartTimeDelta(delta);
        }
      }
      else
      {
        if (delta == 0)
        {
          m_musicManipulator.StartPeakSearchBack(threshold);
          if (m_editorsProperty.IsAutoPlay)
          {
            executePlayStartPosition();
          }
          executeScrollStartRange();
          executeCombineOverlap();
        }
        else
        {
          m_musicManipulator.StartTimeDelta(-delta);
        }
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    /// <summary>
    /// Stop-side counterpart of executeStartPeakSearch, with the same delta rules and the same
    /// threshold.
    /// </summary>
    private void executeStopPeakSearch(bool forword, int delta)
    {
      // 終了位置の選択
      int threshold = m_editorsProperty.ExtractThreshold;

      if (forword)
      {
        if (delta == 0)
        {
          m_musicManipulator.StopPeakSearchForword(threshold);
          if (m_editorsProperty.IsAutoPlay)
          {
            executePlayStopPosition();
          }
          executeScrollStopRange();
          executeCombineOverlap();
        }
        else
        {
          m_musicManipulator.StopTimeDelta(delta);
        }
      }
      else
      {
        if (delta == 0)
        {
          m_musicManipulator.StopPeakSearchBack(threshold);
          if (m_editorsProperty.IsAutoPlay)
          {
            executePlayStopPosition();
          }
          executeScrollStopRange();
          executeCombineOverlap();
        }
        else
        {
          m_musicManipulator.StopTimeDelta(-delta);
        }
      }
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    /// <summary>
    /// 指定した位置が現在の表示範囲に含まれない場合、表示位置を変更する。
    /// </summary>
    private void executeScrollCanLook(int index)
    {
      // Leaves the view alone when the index is already visible, so small edits do not make the
      // detail map jump.
      if (ctlDetailVolumeMap.CanLookIndex(index) == false)
      {
        refrectScrollCenter(index);
      }
    }

    /// <summary>
    /// Uses the target's start index; with no target it does nothing.
    /// </summary>
    private void executeScrollStartRange()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        executeScrollCanLook(m_musicManipulator.TargetItem.StartTime);
      }
    }

    private void executeScrollStopRange()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        executeScrollCanLook(m_musicManipulator.TargetItem.StopTime);
      }
    }

    /// <summary>
    /// A marker of 0 means nothing is playing (PlayStop resets it), so the view is centred only
    /// during playback.
    /// </summary>
    private void executeScrollPlayPosition()
    {
      if (ctlDetailVolumeMap.Marker > 0)
      {
        ctlDetailVolumeMap.SetCenterForScroll(ctlDetailVolumeMap.Marker);
      }
    }

    /// <summary>
    /// Steps back by PartPlayTime seconds, converted to indexes. With the marker at 905 and
    /// PartPlayTime 5, playback restarts at 855. The view scrolls first so the new position is
    /// visible.
    /// </summary>
    private void executeBackSkipPlay()
    {
      int play = ctlDetailVolumeMap.Marker - m_editorsProperty.PartPlayTime * 10;
      executeScrollCanLook(play);
      m_musicManipulator.PlayByIndex(play);
    }

    /// <summary>
    /// Steps forward the same way, for example from 905 to 955 with PartPlayTime 5.
    /// </summary>
    private void executeForwardSkipPlay()
    {
      int play = ctlDetailVolumeMap.Marker + m_editorsProperty.PartPlayTime * 10;
      executeScrollCanLook(play);
      m_musicManipulator.PlayByIndex(play);
    }

    /// <summary>
    /// Moves the target from the extract list to the adopt list, or shows a notice when there is no
    /// target. The whole editing area is refreshed afterwards.
    /// </summary>
    private void executeMoveToAdoptList(bool connect)
    {
      if (connect)
      {
        // Shift on the adopt button sets connect, which calls CopyToStartTimeFromStopTime before
        // the move.
        m_musicManipulator.CopyToStartTimeFromStopTime();
      }

      if (m_musicManipulator.TargetItem != null)
      {
        m_musicManipulator.MoveToAdoptList(m_editorsProperty.IsCombineOverlap);
      }
      else
      {
        MessageBox.Show(Resources.fUEditorWindow_noSelectedInExtractList,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Asterisk
                              );
      }

      // The target is read again after the move, because the manipulator may have picked a
      // different target.
      if (m_musicManipulator.TargetItem != null)
      {
        executeScrollCanLook(m_musicManipulator.TargetItem.StartTime);
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    // 採用リストから抽出リストへ移動
    private void executeMoveToExtractList()
    {
      // Moves the target back from the adopt list to the extract list, or shows a notice when
      // nothing is selected. The same refresh set as the opposite move follows.
      if (m_musicManipulator.TargetItem != null)
      {
        m_musicManipulator.MoveToExtractList();
      }
      else
      {
        MessageBox.Show(Resources.fUEditorWindow_noSelectedInAdoptList,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Asterisk
                              );
      }

      if (m_musicManipulator.TargetItem != null)
      {
        executeScrollCanLook(m_musicManipulator.TargetItem.StartTime);
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    /// <summary>
    /// Plays the whole target item and scrolls so its start is visible. The menu, Ctrl+P, the
    /// context menus and a double-click in either list all use this.
    /// </summary>
    private void executePlayOneItem()
    {
      m_musicManipulator.PlayTargetItem();

      executeScrollStartRange();
    }

    /// <summary>
    /// 音楽ファイルの間隔を分割して、item を追加する。
    /// </summary>
    /// <param name="index">分割情報</param>
    private void executeSplitCurrentItem(int index)
    {
      // Splits the target item at the given index; the extract list, stop time box and maps are
      // queued to show the extra item.
      m_musicManipulator.SplitTargetItem(index);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    /// <summary>
    /// Turns a click on the global map into a selection. An extract item containing the index comes
    /// first, then an adopt item; otherwise the detail map only scrolls to the clicked point.
    /// </summary>
    private void executeSelectRangeItem(int index)
    {
      cUEditItem extractItem = m_musicManipulator.GetIncludeExtractItem(index);

      if (extractItem != null)
      {
        int targetIndex = m_musicManipulator.ExtractList.IndexOf(extractItem);

        this.executeSelectExtractList(targetIndex);

        // Setting SelectedIndices raises the list view's SelectedIndexChanged. That handler runs
        // the selection again unless the updater's Supress flag is set.
        ctlExtractListView.SelectedIndices.Clear();
        ctlExtractListView.SelectedIndices.Add(targetIndex);
      }
      else
      {
        cUEditItem adoptItem = m_musicManipulator.GetIncludeAdoptItem(index);

        if (adoptItem != null)
        {
          int targetIndex = m_musicManipulator.AdoptList.IndexOf(adoptItem);

          this.executeSelectAdoptList(targetIndex);

          ctlAdoptListView.SelectedIndices.Clear();
          ctlAdoptListView.SelectedIndices.Add(targetIndex);
        }
        else
        {
          // A click outside every item only moves the detail view.
          refrectScrollCenter(index);
        }
      }
    }

    /// <summary>
    /// Adds every extract item's title and vocal name to the shared dictionary. Clicking the
    /// extract list label also runs this.
    /// </summary>
    private void executeExtractRegistDictionary()
    {
      foreach (cUEditItem item in m_musicManipulator.ExtractList)
      {
        m_editors.ExecuteAddDictionary(item.MusicTitle, item.VocalName);
      }
    }

    private void executeAdoptRegistDictionary()
    {
      foreach (cUEditItem item in m_musicManipulator.AdoptList)
      {
        m_editors.ExecuteAddDictionary(item.MusicTitle, item.VocalName);
      }
    }

    /// <summary>
    /// Fills the candidate combo with dictionary entries close to the typed title.
    /// </summary>
    private void executeCreateMusicTitleList()
    {
      ctlDictionaryComboBox.Items.Clear();

      # region マッチング楽曲リストの作成

      SortedList sortedList = m_editors.CreateCloselyTitleList(ctlMusicTitleTextBox.Text);

      foreach (string name in sortedList.Values)
      {
        // Each value must hold a tab between title and vocal name: "Song\tSinger" is shown as
        // "Song(Singer)". A value without a tab would make the [1] access throw.
        string[] musicVocals = name.Split('\t');

        ctlDictionaryComboBox.Items.Add(musicVocals[0] + "(" + musicVocals[1] + ")");
      }

      #endregion
    }

    private void executeCreateVocalNameList()
    {
      ctlDictionaryComboBox.Items.Clear();

      # region マッチング楽曲リストの作成

      SortedList sortedList = m_editors.CreateCloselyVocalList(ctlVocalNameTextBox.Text);

      foreach (string name in sortedList.Values)
      {
        string[] musicVocals = name.Split('\t');

        ctlDictionaryComboBox.Items.Add(musicVocals[0] + "(" + musicVocals[1] + ")");
      }

      #endregion
    }

    /// <summary>
    /// Reverses the combo format: "Song(Singer)" splits at "(" into "Song" and "Singer)", and the
    /// trailing ")" is trimmed. Text without "(" changes nothing, but the views are still queued.
    /// </summary>
    private void executeSelectDictionaryComboBox(int selectIndex)
    {
      if (selectIndex >= 0)
      {
        string text = (string)ctlDictionaryComboBox.Items[selectIndex];

        string[] musicVocals = text.Split('(');

        if (musicVocals.Length >= 2)
        {
          m_musicManipulator.SetMusicTitle(musicVocals[0]);
          m_musicManipulator.SetVocalName(musicVocals[1].TrimEnd(')'));
        }

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      }
    }

    /// <summary>
    /// Deletes the selected rows of both lists. The designer sets MultiSelect to false, so each
    /// index array has at most one entry. Extract rows go without asking; adopt rows need a Yes.
    /// </summary>
    private void executeDeleteSelectItem()
    {
      if (ctlExtractListView.SelectedItems.Count > 0)
      {
        int[] selectIndices = new int[ctlExtractListView.SelectedItems.Count];

        for (int index = 0; index < ctlExtractListView.SelectedItems.Count; index++)
        {
          ListViewItem selectItem = ctlExtractListView.SelectedItems[index];

          selectIndices[index] = selectItem.Index;
        }

        m_musicManipulator.RemoveExtractList(selectIndices);

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      }

      // The confirmation appears only when an adopt row is selected, because && stops before
      // MessageBox.Show otherwise.
      if (ctlAdoptListView.SelectedItems.Count > 0
        && MessageBox.Show(Resources.fUEditorWindow_deleteAdoptList,
                            Resources.Application_Name,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                            ) == DialogResult.Yes)
      {
        int[] selectIndices = new int[ctlAdoptListView.SelectedItems.Count];

        for(int index = 0; index < ctlAdoptListView.SelectedItems.Count; index ++)
        {
          ListViewItem selectItem = ctlAdoptListView.SelectedItems[index];

          selectIndices[index] = selectItem.Index;
        }

        m_musicManipulator.RemoveAdoptList(selectIndices);

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    /// <summary>
    /// Clears whole lists according to the manipulator's mode. Clearing the extract list needs no
    /// confirmation; clearing the adopt list does.
    /// </summary>
    private void executeDeleteAllSelectItem()
    {

      if (m_musicManipulator.IsExtractMode())
      {
        m_musicManipulator.ClearExtractList();

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      }

      if (m_musicManipulator.IsAdoptMode()
        && MessageBox.Show(Resources.fUEditorWindow_deleteAllAdoptList,
                            Resources.Application_Name,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                            ) == DialogResult.Yes)
      {
        m_musicManipulator.ClearAdoptList();

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    // 間隔を指定して item を追加する
    private void executeAddAssignList(int displayIndex)
    {

      // AddAssignItem returns the new item's position in the extract list, or a negative value
      // when nothing was added. A nonnegative value is recorded so UpdateExtractListView selects
      // that row.
      int targetIndex = m_musicManipulator.AddAssignItem(displayIndex);

      if (targetIndex >= 0)
      {
        m_updater.AddExtractSelections(targetIndex);
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListIndicator));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    private void executeAddEmptyList()
    {
      // A new empty item is centred on the visible part of the detail map. With index start 1200
      // and width 600, it is placed at 1500.
      int displayIndex = ctlDetailVolumeMap.GetIndexStart() + ctlDetailVolumeMap.GetIndexWidth() / 2;

      int targetIndex = m_musicManipulator.AddEmptyItem(displayIndex);

      if (targetIndex >= 0)
      {
        m_updater.AddExtractSelections(targetIndex);
      }

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateMusicTitleTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateVocalNameTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStartTimeTextBox));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateStopTimeTextBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateFadeSelectComboBox));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListIndicator));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateListViewFocus));
    }

    /// <summary>
    /// Renumbers the list of the current mode; the adopt list needs confirmation first.
    /// </summary>
    private void executeRenumberList()
    {
      if (m_musicManipulator.IsExtractMode())
      {
        m_musicManipulator.RenumberExtractList();

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateExtractListView));
      }

      if (m_musicManipulator.IsAdoptMode()
        && MessageBox.Show(Resources.fUEditorWindow_renumberAdoptList,
                            Resources.Application_Name,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                            ) == DialogResult.Yes)
      {
        m_musicManipulator.RenumberAdoptList();

        m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      }
    }

    /// <summary>
    /// Synchronises the adopt list using the extraction threshold; the adopt list and both maps are
    /// queued afterwards.
    /// </summary>
    private void executeAutoSyncronise()
    {
      m_musicManipulator.AutoSyncronise(m_editorsProperty.ExtractThreshold);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    /// <summary>
    /// Asks for a sync position in the fixed form hh:mm:ss.ff and passes it to ManualSyncronise as
    /// a tenth-second index. The call needs at least one extract item.
    /// </summary>
    private void executeInputSyncronise()
    {
      if (m_musicManipulator.ExtractList.Count == 0)
      {
        MessageBox.Show(Resources.fUEditorWindow_noItemInExtractList,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Exclamation
                              );
        return;
      }

      // The prompt starts at the first extract item's start time. Index 905 becomes 90.5 s, shown
      // as "00:01:30.50".
      cUEditItem item = m_musicManipulator.ExtractList[0];

      double seconds = (double)(item.StartTime) / 10;

      string start = CreateTimeString(seconds);

      string insert = Microsoft.VisualBasic.Interaction.InputBox(Resources.fUEditorWindow_inputSyncroPosition,
                                                                    Resources.Application_Name,
                                                                    start,
                                                                    -1,
                                                                    -1
                                                                    );
      // InputBox returns an empty string when the user cancels or clears the box, and both cases
      // end silently.
      if (insert == "")
      {
        return;
      }

      // Exactly 11 characters are required. Digits are read at fixed offsets 0, 3, 6 and 9, and
      // the separator characters are not checked.
      if (insert.Length != 11)
      {
        MessageBox.Show(Resources.fUEditorWindow_invalidInputFormat,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Exclamation
                              );
        return;
      }

      int hour = 0;
      int minute = 0;
      int second = 0;
      int milliSec = 0;

      // Each two-digit field must parse as an integer, otherwise the format error is shown and
      // nothing changes.
      if (int.TryParse(insert.Substring(0, 2), out hour) == false)
      {
        MessageBox.Show(Resources.fUEditorWindow_invalidInputFormat,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Exclamation
                              );
        return;
      }

      if (int.TryParse(insert.Substring(3, 2), out minute) == false)
      {
        MessageBox.Show(Resources.fUEditorWindow_invalidInputFormat,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Exclamation
                              );
        return;
      }

      if (int.TryParse(insert.Substring(6, 2), out second) == false)
      {
        MessageBox.Show(Resources.fUEditorWindow_invalidInputFormat,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Exclamation
                              );
        return;
      }

      if (int.TryParse(insert.Substring(9, 2), out milliSec) == false)
      {
        MessageBox.Show(Resources.fUEditorWindow_invalidInputFormat,
                              Resources.Application_Name,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Exclamation
                              );
        return;
      }

      // "00:01:30.50" gives ((0*60+1)*60+30)*10 + 50/10 = 900 + 5 = 905. The last field counts
      // hundredths, and integer division by 10 drops the second digit.
      int sec = ((hour * 60 + minute) * 60 + second) * 10 + milliSec / 10;

      m_musicManipulator.ManualSyncronise(sec);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateAdoptListView));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateDetailVolumeMap));
    }

    /// <summary>
    /// Registers titles from both lists: extract items first, then adopt items.
    /// </summary>
    private void executeRegistDictionary()
    {
      this.executeExtractRegistDictionary();
      this.executeAdoptRegistDictionary();
    }

    private void executeShowOptionDialog()
    {
      if (m_editors != null)
      {
        m_editors.ExecuteShowOptionDialog();
      }
    }

    private void executeShowTitleExtractor()
    {
      if (m_editors != null)
      {
        m_editors.ExtractShowTitleExtractor(this);
      }
    }

    // 採用する項目の選択
    private void executeAdoptEditItem(int index)
    {
      // The list view row index equals the AdoptList index, because UpdateAdoptListView builds the
      // rows in list order. The checkbox state is copied into the item's Adopt flag.
      cUEditItem item = m_musicManipulator.AdoptList[index];

      item.Adopt = ctlAdoptListView.Items[index].Checked;
    }

    /// <summary>
    /// The detail map has changed its visible range, so the global map is refreshed to mark the new
    /// range.
    /// </summary>
    private void executeDisplayIndex()
    {
      this.m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
    }
    
    private void executeOpenHomePage()
    {
      // Opens the resource string through the shell with Process.Start; the three other help
      // actions work the same way.
      Process.Start(Resources.Application_HomePage);
    }

    private void executeOnlineHelp()
    {
      Process.Start(Resources.Application_OnlineHelp);
    }

    /// <summary>
    /// Shows an explanatory notice before starting the mail action.
    /// </summary>
    private void executeCreateMail()
    {

      MessageBox.Show(Resources.Application_alertMailCreate,
                            Resources.Application_Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                            );

      Process.Start(Resources.Application_Mail);
    }

    private void executeDownloadListfile()
    {
      Process.Start(Resources.Application_downloadListfile);
    }

    /// <summary>
    /// Runs only in developer mode, and only when every adopt item is checked.
    /// </summary>
    private void executeIgnoreSaveCheckbox()
    {
      if (MusicExtractor.Properties.Settings.Default.DeveloperMode
        && m_musicManipulator != null)
      {
        // One unchecked item ends the check. An empty adopt list passes this loop and then finds
        // nothing in the next.
        foreach (cUEditItem item in m_musicManipulator.AdoptList)
        {
          if (item.Adopt == false) return;
        }

        foreach (cUEditItem item in m_musicManipulator.AdoptList)
        {
          // Length is stop minus start in tenth-second indexes and is compared with
          // IgnoreMusicLength. The notice appears once, however many items are short.
          if ((item.StopTime - item.StartTime) < MusicExtractor.Properties.Settings.Default.IgnoreMusicLength)
          {
            MessageBox.Show(Resources.fUEditorWindow_ignoreSaveCheckbox,
                                  Resources.Application_Name,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Information
                                  );
            break;
          }
        }
      }
    }

    #region IReferences メンバ

    /// <summary>
    /// Lets the object hierarchy run any refreshes that are still queued.
    /// </summary>
    public void UpdateView()
    {
      m_updater.UpdateView();
    }

    #region updater の処理

    /// <summary>
    /// PeakData length is divided by 10 to get whole seconds. If Length is an int the division
    /// truncates: 36125 entries give 3612 s, shown as 01:00:12.
    /// </summary>
    private void UpdateStopTimeLabel()
    {
      if (m_musicManipulator.PeakData != null)
      {
        // 時間差分の取得
        TimeSpan timeSpan = TimeSpan.FromSeconds(m_musicManipulator.PeakData.Length / 10);

        ctlStopTimeLabel.Text = timeSpan.ToString();
      }
    }

    /// <summary>
    /// Rebuilds every extract row from the model and then restores the selection. Pending indexes
    /// from AddExtractSelections win; without them, the rows selected before the rebuild are kept.
    /// </summary>
    private void UpdateExtractListView()
    {
      // A pending extract selection clears the adopt list's selection, so only one list shows a
      // selected row.
      if (m_updater.IsExtractExistSelections())
      {
        ctlAdoptListView.SelectedItems.Clear();
      }
      else
      {
        foreach (int extractIndex in ctlExtractListView.SelectedIndices)
        {
          m_updater.AddExtractSelections(extractIndex);
        }
      }

      ctlExtractListView.BeginUpdate();
      ctlExtractListView.Items.Clear();

      int count = m_musicManipulator.ExtractList.Count;

      // 項目の追加
      ListViewItem[] items = new ListViewItem[count];

      string[] subItems = new string[6];

      for (int index = 0; index < count; index++)
      {

        cUEditItem item = m_musicManipulator.ExtractList[index];

        subItems[0] = item.MusicTitle;
        subItems[1] = item.VocalName;
        subItems[2] = CreateTimeString((double)(item.StartTime) / 10);
        subItems[3] = CreateTimeString((double)(item.StopTime) / 10);
        subItems[4] = CreateTimeString((double)(item.StopTime - item.StartTime) / 10);

        // The fade column shows the fade combo entry at the item's FadeType value, so the enum
        // must stay within the four combo entries.
        subItems[5] = (string)ctlFadeSelectComboBox.Items[(int)(item.FadeType)];

        items[index] = new ListViewItem(subItems);
      }

      ctlExtractListView.Items.AddRange(items);


      // 選択する項目の指定
      ctlExtractListView.SelectedIndices.Clear();

      // A remembered index past the end selects the last row. If index 4 was selected and a
      // deletion leaves 4 rows, row 3 is selected. An empty list selects nothing.
      foreach (int extract in m_updater.ExtractSelections)
      {

        if (ctlExtractListView.Items.Count > extract)
        {
          ctlExtractListView.SelectedIndices.Add(extract);
        }
        else if (ctlExtractListView.Items.Count > 0)
        {
          ctlExtractListView.SelectedIndices.Add(ctlExtractListView.Items.Count - 1);
        }
      }

      // Pending selections are used once and then cleared, so the next rebuild starts from the
      // list view's own selection again.
      m_updater.ClearExtractSelections();

      ctlExtractListView.EndUpdate();

    }

    /// <summary>
    /// Same rebuild as the extract list, plus the checkboxes, which are set from each item's Adopt
    /// flag after the rows are added.
    /// </summary>
    private void UpdateAdoptListView()
    {
      if (m_updater.IsAdoptExistSelections())
      {
        ctlExtractListView.SelectedItems.Clear();
      }
      else
      {
        foreach (int adoptIndex in ctlAdoptListView.SelectedIndices)
        {
          m_updater.AddAdoptSelections(adoptIndex);
        }
      }

      ctlAdoptListView.BeginUpdate();
      ctlAdoptListView.Items.Clear();

      int count = m_musicManipulator.AdoptList.Count;

      // 項目の追加
      ListViewItem[] items = new ListViewItem[count];

      string[] subItems = new string[6];

      for (int index = 0; index < count; index++)
      {

        cUEditItem item = m_musicManipulator.AdoptList[index];

        subItems[0] = item.MusicTitle;
        subItems[1] = item.VocalName;
        subItems[2] = CreateTimeString((double)(item.StartTime) / 10);
        subItems[3] = CreateTimeString((double)(item.StopTime) / 10);
        subItems[4] = CreateTimeString((double)(item.StopTime - item.StartTime) / 10);

        subItems[5] = (string)ctlFadeSelectComboBox.Items[(int)(item.FadeType)];

        items[index] = new ListViewItem(subItems);
      }

      ctlAdoptListView.Items.AddRange(items);

      // Setting Checked raises ItemChecked; that handler writes back to the model only when the
      // updater's Supress flag is false.
      for (int index = 0; index < count; index++)
      {
        cUEditItem item = m_musicManipulator.AdoptList[index];

        ctlAdoptListView.Items[index].Checked = item.Adopt;
      }

      // 選択する項目の指定
      ctlAdoptListView.SelectedIndices.Clear();

      foreach (int extract in m_updater.AdoptSelections)
      {

        if (ctlAdoptListView.Items.Count > extract)
        {
          ctlAdoptListView.SelectedIndices.Add(extract);
        }
        else if (ctlAdoptListView.Items.Count > 0)
        {
          ctlAdoptListView.SelectedIndices.Add(ctlAdoptListView.Items.Count - 1);
        }
      }

      m_updater.ClearAdoptSelections();

      ctlAdoptListView.EndUpdate();
    }

    private void UpdateMusicTitleTextBox()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        ctlMusicTitleTextBox.Text = m_musicManipulator.TargetItem.MusicTitle;
      }
      else
      {
        ctlMusicTitleTextBox.Text = "";
      }
    }

    private void UpdateVocalNameTextBox()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        ctlVocalNameTextBox.Text = m_musicManipulator.TargetItem.VocalName;
      }
      else
      {
        ctlVocalNameTextBox.Text = "";
      }
    }

    private void UpdateStartTimeTextBox()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        ctlStartTimeTextBox.Text = CreateTimeString((double)(m_musicManipulator.TargetItem.StartTime) / 10);
      }
      else
      {
        ctlStartTimeTextBox.Text = CreateTimeString(0);
      }
    }

    private void UpdateStopTimeTextBox()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        ctlStopTimeTextBox.Text = CreateTimeString((double)(m_musicManipulator.TargetItem.StopTime) / 10);
      }
      else
      {
        ctlStopTimeTextBox.Text = CreateTimeString(0);
      }
    }

    /// <summary>
    /// The combo index follows the target's FadeType; with no target, -1 leaves the combo empty.
    /// </summary>
    private void UpdateFadeSelectComboBox()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        ctlFadeSelectComboBox.SelectedIndex = (int)(m_musicManipulator.TargetItem.FadeType);
      }
      else
      {
        // This change raises SelectedIndexChanged as well, and that handler applies a fade only
        // when Supress is false.
        ctlFadeSelectComboBox.SelectedIndex = -1;
      }
    }

    /// <summary>
    /// Sends the target range, every item range of both lists and the detail map's visible range to
    /// the global overview.
    /// </summary>
    private void UpdateGlobalVolumeMap()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        ctlGlobalVolumeMap.SetSelection(m_musicManipulator.TargetItem.StartTime, m_musicManipulator.TargetItem.StopTime);
      }
      else
      {
        ctlGlobalVolumeMap.SetSelection(0, 0);
      }

      // Ranges are flattened into start/stop pairs: two items become {start0, stop0, start1,
      // stop1}. An empty list is sent as null, not as an empty array.
      int[] extractRange = null;
      int[] adoptRange = null;

      if (m_musicManipulator.ExtractList.Count > 0)
      {
        extractRange = new int[m_musicManipulator.ExtractList.Count * 2];

        for (int index = 0; index < m_musicManipulator.ExtractList.Count; index++)
        {
          cUEditItem item = m_musicManipulator.ExtractList[index];
          extractRange[index * 2] = item.StartTime;
          extractRange[index * 2 + 1] = item.StopTime;
        }
      }

      if (m_musicManipulator.AdoptList.Count > 0)
      {
        adoptRange = new int[m_musicManipulator.AdoptList.Count * 2];

        for (int index = 0; index < m_musicManipulator.AdoptList.Count; index++)
        {
          cUEditItem item = m_musicManipulator.AdoptList[index];
          adoptRange[index * 2] = item.StartTime;
          adoptRange[index * 2 + 1] = item.StopTime;
        }
      }

      ctlGlobalVolumeMap.SetRange(extractRange, adoptRange);

      // The detail map's start and width tell the overview which part is zoomed in.
      ctlGlobalVolumeMap.SetDisplayRange(ctlDetailVolumeMap.GetIndexStart(), ctlDetailVolumeMap.GetIndexWidth());
    }

    private void UpdateDetailVolumeMap()
    {
      if (m_musicManipulator.TargetItem != null)
      {
        ctlDetailVolumeMap.SetSelection(m_musicManipulator.TargetItem.StartTime, m_musicManipulator.TargetItem.StopTime);
      }
      else
      {
        ctlDetailVolumeMap.SetSelection(0, 0);
      }
    }

    /// <summary>
    /// Shows the manipulator's noise floor value in dB.
    /// </summary>
    private void UpdateNoiseFloorLabel()
    {
      int noiseFloor = m_musicManipulator.CreateNoiseFloorValue();

      ctlNoiseFloorLabel.Text = Resources.uCGlobalVolumeMap_noiseFloor + noiseFloor.ToString() + "dB";
    }

    /// <summary>
    /// The title extractor's menu item and toolbar button are visible only in developer mode.
    /// </summary>
    private void UpdateTitleExtractToolStripMenuItem()
    {
      ctlTitleExtractToolStripMenuItem.Visible = MusicExtractor.Properties.Settings.Default.DeveloperMode;

      ctlTitleExtractToolStripButton.Visible = MusicExtractor.Properties.Settings.Default.DeveloperMode;
    }

    /// <summary>
    /// Like UpdateListIndicator, but also moves keyboard focus to the active list. When both modes
    /// report true, the extract list gets focus last and keeps it.
    /// </summary>
    private void UpdateListViewFocus()
    {
      ctlExtractIndicatorPanel.BackColor = SystemColors.Control;
      ctlAdoptIndicatorPanel.BackColor = SystemColors.Control;

      if (m_musicManipulator.IsAdoptMode())
      {
        ctlAdoptIndicatorPanel.BackColor = Color.CornflowerBlue;
        ctlAdoptListView.Focus();
      }

      if (m_musicManipulator.IsExtractMode())
      {
        ctlExtractIndicatorPanel.BackColor = Color.CornflowerBlue;
        ctlExtractListView.Focus();
      }

    }

    private void UpdateToolStripStatusLabel()
    {
      string format = Resources.fUEditorWindow_waveFormat;

      format = format.Replace("@1", m_musicManipulator.Channels.ToString());
      format = format.Replace("@2", m_musicManipulator.BitsPerSample.ToString());
      format = format.Replace("@3", m_musicManipulator.SamplesPerSec.ToString());

      ctlToolStripStatusLabel.Text = format;
    }

    /// <summary>
    /// Colours only the panel around the list of the active mode; keyboard focus is left unchanged.
    /// </summary>
    private void UpdateListIndicator()
    {
      if (m_musicManipulator.IsAdoptMode())
      {
        ctlAdoptIndicatorPanel.BackColor = Color.CornflowerBlue;
      }
      else
      {
        ctlAdoptIndicatorPanel.BackColor = SystemColors.Control;
      }

      if (m_musicManipulator.IsExtractMode())
      {
        ctlExtractIndicatorPanel.BackColor = Color.CornflowerBlue;
      }
      else
      {
        ctlExtractIndicatorPanel.BackColor = SystemColors.Control;
      }
    }

    #endregion

    /// <summary>
    /// Holds the hierarchy listeners added through the explicit IReferenceObject.NotifyEvent
    /// accessors.
    /// </summary>
    private event NotifyEventDlg m_notifyEvent;

    event NotifyEventDlg IReferenceObject.NotifyEvent
    {
      add { m_notifyEvent += value; }
      remove { m_notifyEvent -= value; }
    }

    void IReferenceObject.FirstCreateCoObjects(List<IReferenceObject> coObjects)
    {
    }

    /// <summary>
    /// Takes the cOEditors node from the hierarchy and the cUEditorsProperty node beneath it. Both
    /// are looked up by type name, so the hierarchy must use those names.
    /// </summary>
    void IReferenceObject.FirstAttachObject(HierarchyList objects)
    {
      m_editors = (cOEditors)objects.Child(typeof(cOEditors).Name).Obj;
      m_editorsProperty = (cUEditorsProperty)objects.Child(typeof(cOEditors).Name)
                                                     .Child(typeof(cUEditorsProperty).Name).Obj;
    }

    void IReferenceObject.FirstInitializeObject()
    {
    }

    void IReferenceObject.PartialAttachObject(HierarchyList coObjList)
    {
    }

    void IReferenceObject.PartialDetachObject(HierarchyList coObjList)
    {
    }

    void IReferenceObject.TerminateObject()
    {
    }

    /// <summary>
    /// Each notify method checks for listeners first, so raising with none attached does nothing.
    /// </summary>
    protected void NotifyCreateEvent(IReferenceObject coObj)
    {
      if (m_notifyEvent != null)
      {
        m_notifyEvent(this, new NotifyEventArgs(coObj, NotifyEventArgs.NotifyStatus.Created));
      }
    }

    protected void NotifyDetachEvent(IReferenceObject coObj)
    {
      if (m_notifyEvent != null)
      {
        m_notifyEvent(this, new NotifyEventArgs(coObj, NotifyEventArgs.NotifyStatus.Detached));
      }
    }

    protected void NotifyQuitEvent(IReferenceObject coObj)
    {
      if (m_notifyEvent != null)
      {
        m_notifyEvent(this, new NotifyEventArgs(coObj, NotifyEventArgs.NotifyStatus.Quit));
      }
    }

    #endregion

    /// <summary>
    /// Formats seconds as hh:mm:ss.ff. TimeSpan.ToString gives "00:01:30.5000000" for 90.5, which
    /// is cut to two fraction digits as "00:01:30.50". A whole value such as 90 gives "00:01:30",
    /// which gets ".00" appended.
    /// </summary>
    private string CreateTimeString(double seconds)
    {
      TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);

      string time = timeSpan.ToString();

      // The cut keeps the point and the two characters after it.
      if (time.IndexOf('.') > 0)
      {
        time = time.Substring(0, time.IndexOf('.') + 3);
      }
      else
      {
        time += ".00";
      }

      return time;
    }

    /// <summary>
    /// Works only before close, because executeClose sets the manipulator to null.
    /// </summary>
    public string FilePath()
    {
      return m_musicManipulator.FilePath;
    }

    /// <summary>
    /// Clamps the index into 0..PeakData.Length before centring: -30 becomes 0, and 50000 with
    /// 36000 entries becomes 36000. The global map is queued because the visible range moved.
    /// </summary>
    private void refrectScrollCenter(int index)
    {
      index = Math.Min(index, m_musicManipulator.PeakData.Length);
      index = Math.Max(index, 0);

      ctlDetailVolumeMap.SetCenterForScroll(index);

      m_updater.AddUpdateInfo(new UpdateViewInfo(UpdateGlobalVolumeMap));
    }

    #region イベント メソッド

    /// <summary>
    /// Every menu, toolbar and context handler below follows the same pattern: run one execute
    /// method, then flush the queued refreshes with UpdateView.
    /// </summary>
    private void ctlListSaveToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeWriteListFile();
      this.m_updater.UpdateView();
    }

    private void ctlListLoadToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeReadListFile();
      this.m_updater.UpdateView();
    }

    private void ctlTextSaveToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeWriteTextFile();
      this.m_updater.UpdateView();
    }

    private void ctlTextLoadToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeReadTextFile();
      this.m_updater.UpdateView();
    }

    private void ctlMusicSaveToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeStartExtractWithDialog();
      this.m_updater.UpdateView();
    }

    /// <summary>
    /// Close fires OnClosed, which runs executeClose, before the UpdateView call that follows.
    /// </summary>
    private void ctlCloseToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Close();
      this.m_updater.UpdateView();
    }

    private void ctlClearToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeDeleteSelectItem();
      this.m_updater.UpdateView();
    }

    private void ctlAllClearToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeDeleteAllSelectItem();
      this.m_updater.UpdateView();
    }

    private void ctlAdoptToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeMoveToAdoptList(false);
      this.m_updater.UpdateView();
    }

    private void ctlCancelToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeMoveToExtractList();
      this.m_updater.UpdateView();
    }

    private void ctlAddToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeAddEmptyList();
      this.m_updater.UpdateView();
    }

    private void ctlRenumberToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeRenumberList();
      this.m_updater.UpdateView();
    }

    private void ctlExtractToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeExtractItems();
      this.m_updater.UpdateView();
    }

    private void ctlAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeAnswerReanalysis();
      this.m_updater.UpdateView();
    }

    private void ctlSyncToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeAutoSyncronise();
      this.m_updater.UpdateView();
    }

    private void ctlInputSyncToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeInputSyncronise();
      this.m_updater.UpdateView();
    }

    private void ctlDictionaryToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeRegistDictionary();
      this.m_updater.UpdateView();
    }

    private void ctlOptionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeShowOptionDialog();
      this.m_updater.UpdateView();
    }

    private void ctlPlayOneToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executePlayOneItem();
      this.m_updater.UpdateView();
    }

    private void ctlStopToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executePlayStop();
      this.m_updater.UpdateView();
    }

    private void ctlPlayHeadToolStripMenuItem_Click(object sender, EventArgs e)
    {
      executePlayStartPosition();
      m_updater.UpdateView();
    }

    private void ctlPlayTailToolStripMenuItem_Click(object sender, EventArgs e)
    {
      executePlayStopPosition();
      m_updater.UpdateView();
    }

    private void ctlTitleExtractToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeShowTitleExtractor();
      this.m_updater.UpdateView();
    }

    private void ctlOnlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeOnlineHelp();
      this.m_updater.UpdateView();
    }

    private void ctlMailToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeCreateMail();
      this.m_updater.UpdateView();
    }

    private void ctlListDownloadToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeDownloadListfile();
      this.m_updater.UpdateView();
    }

    private void ctlExAdoptToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeMoveToAdoptList(false);
      this.m_updater.UpdateView();
    }

    private void ctlExAddToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeAddEmptyList();
      this.m_updater.UpdateView();
    }

    private void ctlExDeleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeDeleteSelectItem();
      this.m_updater.UpdateView();
    }

    private void ctlExPalyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executePlayOneItem();
      this.m_updater.UpdateView();
    }

    private void ctlAdAddToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeMoveToExtractList();
      this.m_updater.UpdateView();
    }

    private void ctlAdDeleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executeDeleteSelectItem();
      this.m_updater.UpdateView();
    }

    private void ctlAdPlayToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.executePlayOneItem();
      this.m_updater.UpdateView();
    }

    /// <summary>
    /// Handles the editor's shortcut keys. The match is exact, so Ctrl+Shift+E never triggers the
    /// Ctrl+E branch.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {

      // 閉じる
      if (keyData == (Keys.W | Keys.Control))
      {
        this.Close();
        this.m_updater.UpdateView();

        // Only Ctrl+W returns true at once. The other combinations run their action and still go
        // on to base.ProcessCmdKey.
        return true;
      }
      if (keyData == (Keys.S | Keys.Control))
      {
        this.executeStartExtractWithDialog();
        this.m_updater.UpdateView();
      }

      // 消去
      if (keyData == (Keys.E | Keys.Control))
      {
        this.executeDeleteSelectItem();
        this.m_updater.UpdateView();
      }

      // 全消去
      if (keyData == (Keys.E | Keys.Shift | Keys.Control))
      {
        this.executeDeleteAllSelectItem();
        this.m_updater.UpdateView();  
      }

      // 再解析
      if (keyData == (Keys.B | Keys.Control))
      {
        this.executeAnswerReanalysis();
        this.m_updater.UpdateView();
      }

      // 再生
      if (keyData == (Keys.P | Keys.Control))
      {
        this.executePlayOneItem();
        this.m_updater.UpdateView();
      }

      // 停止
      if (keyData == (Keys.T | Keys.Control))
      {
        this.executePlayStop();
        this.m_updater.UpdateView();
      }

      // Keys not handled above, and every branch except Ctrl+W, reach the base handling here.
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void ctlListSaveToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeWriteListFile();
      this.m_updater.UpdateView();
    }

    private void ctlListLoadToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeReadListFile();
      this.m_updater.UpdateView();
    }

    private void ctlTextSaveToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeWriteTextFile();
      this.m_updater.UpdateView();
    }

    private void ctlTextLoadToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeReadTextFile();
      this.m_updater.UpdateView();
    }

    private void ctlMusicSaveToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeStartExtractWithDialog();
      this.m_updater.UpdateView();
    }

    private void ctlClearToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeDeleteSelectItem();
      this.m_updater.UpdateView();
    }

    private void ctlAllClearToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeDeleteAllSelectItem();
      this.m_updater.UpdateView();
    }

    private void ctlAddToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeAddEmptyList();
      this.m_updater.UpdateView();
    }

    private void ctlRenumberToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeRenumberList();
      this.m_updater.UpdateView();
    }

    private void ctlExtractToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeExtractItems();
      this.m_updater.UpdateView();
    }

    private void ctlAnalysisToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeAnswerReanalysis();
      this.m_updater.UpdateView();
    }

    private void ctlSyncToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeAutoSyncronise();
      this.m_updater.UpdateView();
    }

    private void ctlInputSyncToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeInputSyncronise();
      this.m_updater.UpdateView();
    }

    private void ctlDictionaryToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeRegistDictionary();
      this.m_updater.UpdateView();
    }

    private void ctlOptionToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeShowOptionDialog();
      this.m_updater.UpdateView();
    }

    private void ctlTitleExtractToolStripButton_Click(object sender, EventArgs e)
    {
      this.executeShowTitleExtractor();
      this.m_updater.UpdateView();
    }

    /// <summary>
    /// A left click on the overview selects the item under that index, or scrolls there when no
    /// item covers it.
    /// </summary>
    private void ctlGlobalVolumeMap_ClickIndex(object sender, ClickIndexEventArgs e)
    {
      this.executeSelectRangeItem(e.Index);
      this.m_updater.UpdateView();
    }

    /// <summary>
    /// A shift click on the overview only moves the detail view and leaves the selection alone.
    /// </summary>
    private void ctlGlobalVolumeMap_ShiftIndex(object sender, ClickIndexEventArgs e)
    {
      this.refrectScrollCenter(e.Index);
      this.m_updater.UpdateView();
    }

    private void ctlVolumeMapScrollerPanel_Scroll(object sender, ScrollEventArgs e)
    {
      ctlDetailVolumeMap.Invalidate();
    }

    /// <summary>
    /// Plays from the index clicked on the detail map.
    /// </summary>
    private void ctlDetailVolumeMap_PlayIndex(object sender, ClickIndexEventArgs e)
    {
      executePlayByIndex(e.Index);
      m_updater.UpdateView();
    }

    /// <summary>
    /// Ignored while the updater's Supress flag is set. Otherwise it makes the first selected row
    /// the target, or clears the target when nothing is selected.
    /// </summary>
    private void ctlExtractListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_updater.Supress == false)
      {
        if (ctlExtractListView.SelectedItems.Count > 0)
        {
          // Clearing the other list's selection keeps a single selected row across both lists.
          ctlAdoptListView.SelectedItems.Clear();
          ListViewItem selectItem = ctlExtractListView.SelectedItems[0];
          executeSelectExtractList(selectItem.Index);
        }
        else
        {
          executeSelectExtractList(-1);
        }

        m_updater.UpdateView();
      }
    }

    /// <summary>
    /// Adopt-list counterpart of the extract selection handler, with the same Supress guard.
    /// </summary>
    private void ctlAdoptListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_updater.Supress == false)
      {
        if (ctlAdoptListView.SelectedItems.Count > 0)
        {
          ctlExtractListView.SelectedItems.Clear();
          ListViewItem selectItem = ctlAdoptListView.SelectedItems[0];
          executeSelectAdoptList(selectItem.Index);
        }
        else
        {
          executeSelectAdoptList(-1);
        }

        m_updater.UpdateView();
      }
    }

    // 曲名の変更を反映する。　※カーソルが外れた時に更新。
    private void ctlMusicTitleTextBox_Leave(object sender, EventArgs e)
    {
      // The title is applied first and then used to look up dictionary candidates, so the combo
      // reflects what was just typed.
      executeMusicTitleApply(ctlMusicTitleTextBox.Text);

      executeCreateMusicTitleList();

      m_updater.UpdateView();
    }

    // 歌手名の変更を反映する。　※カーソルが外れた時に更新。
    private void ctlVocalNameTextBox_Leave(object sender, EventArgs e)
    {
      executeVocalNameApply(ctlVocalNameTextBox.Text);

      executeCreateVocalNameList();

      m_updater.UpdateView();
    }

    // 開始位置の変更を反映する。　※カーソルが外れた時に更新。
    private void ctlStartTimeTextBox_Leave(object sender, EventArgs e)
    {
      executeStartTimeApply(ctlStartTimeTextBox.Text);

      m_updater.UpdateView();
    }

    // 終了位置の変更を反映する。　※カーソルが外れた時に更新。
    private void ctlStopTimeTextBox_Leave(object sender, EventArgs e)
    {
      executeStopTimeApply(ctlStopTimeTextBox.Text);

      m_updater.UpdateView();
    }

    /// <summary>
    /// Applies a user's fade choice. A change made while Supress is set is not written back.
    /// </summary>
    private void ctlFadeSelectComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_updater.Supress == false)
      {
        executeFadeTypeApply(ctlFadeSelectComboBox.SelectedIndex);

        m_updater.UpdateView();
      }
    }

    private void ctlStartPlayButton_Click(object sender, EventArgs e)
    {
      this.executePlayStartPosition();
      this.m_updater.UpdateView();
    }

    private void ctlStopPlayButton_Click(object sender, EventArgs e)
    {
      this.executePlayStopPosition();
      this.m_updater.UpdateView();
    }

    /// <summary>
    /// Holding Shift moves by one index (0.1 s); a plain click searches for the previous peak
    /// instead. The other three move buttons follow the same rule.
    /// </summary>
    private void ctlStartBackMoveButton_Click(object sender, EventArgs e)
    {
      if (Control.ModifierKeys == Keys.Shift)
      {
        this.executeStartPeakSearch(false, 1);
      }
      else
      {
        this.executeStartPeakSearch(false, 0);
      }

      m_updater.UpdateView();
    }

    private void ctlStartForwardMoveButton_Click(object sender, EventArgs e)
    {
      if (Control.ModifierKeys == Keys.Shift)
      {
        this.executeStartPeakSearch(true, 1);
      }
      else
      {
        this.executeStartPeakSearch(true, 0);
      }

      m_updater.UpdateView();
    }

    private void ctlStopBackMoveButton_Click(object sender, EventArgs e)
    {
      if (Control.ModifierKeys == Keys.Shift)
      {
        this.executeStopPeakSearch(false, 1);
      }
      else
      {
        this.executeStopPeakSearch(false, 0);
      }

      m_updater.UpdateView();
    }

    private void ctlStopForwardMoveButton_Click(object sender, EventArgs e)
    {
      if (Control.ModifierKeys == Keys.Shift)
      {
        this.executeStopPeakSearch(true, 1);
      }
      else
      {
        this.executeStopPeakSearch(true, 0);
      }

      m_updater.UpdateView();
    }

    private void ctlBackSkipPlayButton_Click(object sender, EventArgs e)
    {
      this.executeBackSkipPlay();
      this.m_updater.UpdateView();
    }

    private void ctlForwardSkipPlayButton_Click(object sender, EventArgs e)
    {
      this.executeForwardSkipPlay();
      this.m_updater.UpdateView();
    }

    private void ctlStartRangeSelectButton_Click(object sender, EventArgs e)
    {
      this.executeScrollStartRange();
      this.m_updater.UpdateView();
    }

    private void ctlStopRangeSelectButton_Click(object sender, EventArgs e)
    {
      this.executeScrollStopRange();
      this.m_updater.UpdateView();
    }

    // 採用ボタンが押下されたら、実行する。
    private void ctlAdoptButton_Click(object sender, EventArgs e)
    {
      // Shift while clicking adopt makes the move call CopyToStartTimeFromStopTime first.
      this.executeMoveToAdoptList(Control.ModifierKeys == Keys.Shift);
      this.m_updater.UpdateView();
    }

    // 取消ボタンが押下されたら、実行する。
    private void ctlCancelButton_Click(object sender, EventArgs e)
    {
      this.executeMoveToExtractList();
      this.m_updater.UpdateView();
    }

    private void ctlPlayStopButton_Click(object sender, EventArgs e)
    {
      this.executePlayStop();
      this.m_updater.UpdateView();
    }

    private void ctlScrollButton_Click(object sender, EventArgs e)
    {
      this.executeScrollPlayPosition();
      this.m_updater.UpdateView();
    }

    private void ctlExtractListView_DoubleClick(object sender, EventArgs e)
    {
      this.executePlayOneItem();
      this.m_updater.UpdateView();
    }

    private void ctlAdoptListView_DoubleClick(object sender, EventArgs e)
    {
      this.executePlayOneItem();
      this.m_updater.UpdateView();
    }

    /// <summary>
    /// A start position picked on the detail map is applied without peak search, then the time
    /// boxes and list focus are refreshed.
    /// </summary>
    private void ctlDetailVolumeMap_StartIndex(object sender, ClickIndexEventArgs e)
    {
      executeStartTimeAssignWithLostFocus(e.Index); // 開始位置の指定
      m_updater.UpdateView();
    }

    private void ctlDetailVolumeMap_StopIndex(object sender, ClickIndexEventArgs e)
    {
      executeStopTimeAssignWithLostFocus(e.Index);  // 終了位置の指定
      m_updater.UpdateView();
    }

    /// <summary>
    /// Adds an item at the index the detail map reports and selects it after the rebuild.
    /// </summary>
    private void ctlDetailVolumeMap_AddIndex(object sender, ClickIndexEventArgs e)
    {
      executeAddAssignList(e.Index);
      m_updater.UpdateView();
    }

    /// <summary>
    /// Splits the current target at the index the detail map reports.
    /// </summary>
    private void ctlDetailVolumeMap_SeparateIndex(object sender, ClickIndexEventArgs e)
    {
      executeSplitCurrentItem(e.Index);
      m_updater.UpdateView();
    }

    /// <summary>
    /// The detail map reports a change of its visible range; only the overview needs refreshing.
    /// </summary>
    private void ctlDetailVolumeMap_DisplayIndex(object sender, DisplayIndexEventArgs e)
    {
      executeDisplayIndex();
      m_updater.UpdateView();
    }

    /// <summary>
    /// Clicking a list label registers that list's titles in the dictionary, like the dictionary
    /// command but for one list.
    /// </summary>
    private void ctlExtractListLabel_Click(object sender, EventArgs e)
    {
      this.executeExtractRegistDictionary();
      this.m_updater.UpdateView();
    }

    private void ctlAdoptListLabel_Click(object sender, EventArgs e)
    {
      this.executeAdoptRegistDictionary();
      this.m_updater.UpdateView();
    }

    private void ctlDictionaryComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.executeSelectDictionaryComboBox(ctlDictionaryComboBox.SelectedIndex);
      this.m_updater.UpdateView();
    }

    /// <summary>
    /// Writes a checkbox change to the item's Adopt flag. The Supress check skips the write while
    /// it is set.
    /// </summary>
    private void ctlAdoptListView_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
      if (m_updater.Supress == false)
      {
        executeAdoptEditItem(e.Item.Index);
        m_updater.UpdateView();
      }
    }

    #endregion

  }
}
