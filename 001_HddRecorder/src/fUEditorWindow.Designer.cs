namespace MusicExtractor
{
  partial class fUEditorWindow
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fUEditorWindow));
      this.ctlEditorSplitContainer = new System.Windows.Forms.SplitContainer();
      this.ctlExtractIndicatorPanel = new System.Windows.Forms.Panel();
      this.ctlExtractListView = new System.Windows.Forms.ListView();
      this.ctlExtractMusicTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlExtractVocalNameColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlExtractStartTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlExtractStopTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlExtractSpanTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlExtractFadeTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.cptExtractContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ctlExAdoptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlExPalyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlExToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlExAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlExDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlExtractListLabel = new System.Windows.Forms.Label();
      this.ctlAdoptButton = new System.Windows.Forms.Button();
      this.ctlAdoptIndicatorPanel = new System.Windows.Forms.Panel();
      this.ctlAdoptListView = new System.Windows.Forms.ListView();
      this.ctlAdoptMusicTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlAdoptVocalNameColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlAdoptStartTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlAdoptStopTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlAdoptSpanTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.ctlAdoptFadeTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.cptAdoptContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ctlAdAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlAdPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlAdToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlAdDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlAdoptListLabel = new System.Windows.Forms.Label();
      this.ctlCancelButton = new System.Windows.Forms.Button();
      this.cptEditorStatusStrip = new System.Windows.Forms.StatusStrip();
      this.ctlToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.cptEditorMenuStrip = new System.Windows.Forms.MenuStrip();
      this.ctlFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlListSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlListLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlFile1ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlTextSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlTextLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlFile2ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlMusicSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlFile3toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlAllClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlEdit1ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlAdoptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlCancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlEdit2ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlRenumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlEdit3ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlExtractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlEdit4ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlSyncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlInputSyncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlEdit5ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlTitleExtractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlDictionaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlOptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlPlayOneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlPlay1ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.ctlPlayHeadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlPlayTailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlOnlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctlListDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.cptEditorToolStrip = new System.Windows.Forms.ToolStrip();
      this.ctlListSaveToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlListLoadToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlTextSaveToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlTextLoadToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlMusicSaveToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlClearToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlAllClearToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlAddToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlRenumberToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlExtractToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlAnalysisToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlSyncToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlInputSyncToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.ctlTitleExtractToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlDictionaryToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlOptionToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.ctlStartTimeLabel = new System.Windows.Forms.Label();
      this.ctlStopTimeLabel = new System.Windows.Forms.Label();
      this.ctlGrobalVolumeLabel = new System.Windows.Forms.Label();
      this.ctlMusicTitleTextBox = new System.Windows.Forms.TextBox();
      this.ctlVocalNameTextBox = new System.Windows.Forms.TextBox();
      this.ctlDictionaryComboBox = new System.Windows.Forms.ComboBox();
      this.ctlStartPlayButton = new System.Windows.Forms.Button();
      this.ctlStartBackMoveButton = new System.Windows.Forms.Button();
      this.ctlStartForwardMoveButton = new System.Windows.Forms.Button();
      this.ctlStopPlayButton = new System.Windows.Forms.Button();
      this.ctlStopForwardMoveButton = new System.Windows.Forms.Button();
      this.ctlStopBackMoveButton = new System.Windows.Forms.Button();
      this.ctlMusicTitleLabel = new System.Windows.Forms.Label();
      this.ctlVocalNameLabel = new System.Windows.Forms.Label();
      this.ctlFadeSelectComboBox = new System.Windows.Forms.ComboBox();
      this.ctlStopRangeSelectButton = new System.Windows.Forms.Button();
      this.ctlStartRangeSelectButton = new System.Windows.Forms.Button();
      this.ctlBackSkipPlayButton = new System.Windows.Forms.Button();
      this.ctlForwardSkipPlayButton = new System.Windows.Forms.Button();
      this.ctlStartTimeTextBox = new System.Windows.Forms.TextBox();
      this.ctlStopTimeTextBox = new System.Windows.Forms.TextBox();
      this.ctlPlayStopButton = new System.Windows.Forms.Button();
      this.cptExtractFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.ctlNoiseFloorLabel = new System.Windows.Forms.Label();
      this.cptOpenListFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.cptSaveListFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.ctlDetailVolumeMap = new MusicExtractor.uCVolumeMap();
      this.ctlGlobalVolumeMap = new MusicExtractor.uCGlobalVolumeMap();
      this.ctlScrollButton = new System.Windows.Forms.Button();
      this.ctlEditorSplitContainer.Panel1.SuspendLayout();
      this.ctlEditorSplitContainer.Panel2.SuspendLayout();
      this.ctlEditorSplitContainer.SuspendLayout();
      this.ctlExtractIndicatorPanel.SuspendLayout();
      this.cptExtractContextMenuStrip.SuspendLayout();
      this.ctlAdoptIndicatorPanel.SuspendLayout();
      this.cptAdoptContextMenuStrip.SuspendLayout();
      this.cptEditorStatusStrip.SuspendLayout();
      this.cptEditorMenuStrip.SuspendLayout();
      this.cptEditorToolStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ctlDetailVolumeMap)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ctlGlobalVolumeMap)).BeginInit();
      this.SuspendLayout();
      // 
      // ctlEditorSplitContainer
      // 
      this.ctlEditorSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlEditorSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ctlEditorSplitContainer.Location = new System.Drawing.Point(12, 362);
      this.ctlEditorSplitContainer.Name = "ctlEditorSplitContainer";
      // 
      // ctlEditorSplitContainer.Panel1
      // 
      this.ctlEditorSplitContainer.Panel1.Controls.Add(this.ctlExtractIndicatorPanel);
      this.ctlEditorSplitContainer.Panel1.Controls.Add(this.ctlExtractListLabel);
      this.ctlEditorSplitContainer.Panel1.Controls.Add(this.ctlAdoptButton);
      // 
      // ctlEditorSplitContainer.Panel2
      // 
      this.ctlEditorSplitContainer.Panel2.Controls.Add(this.ctlAdoptIndicatorPanel);
      this.ctlEditorSplitContainer.Panel2.Controls.Add(this.ctlAdoptListLabel);
      this.ctlEditorSplitContainer.Panel2.Controls.Add(this.ctlCancelButton);
      this.ctlEditorSplitContainer.Size = new System.Drawing.Size(766, 155);
      this.ctlEditorSplitContainer.SplitterDistance = 381;
      this.ctlEditorSplitContainer.TabIndex = 25;
      // 
      // ctlExtractIndicatorPanel
      // 
      this.ctlExtractIndicatorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlExtractIndicatorPanel.Controls.Add(this.ctlExtractListView);
      this.ctlExtractIndicatorPanel.Location = new System.Drawing.Point(4, 28);
      this.ctlExtractIndicatorPanel.Name = "ctlExtractIndicatorPanel";
      this.ctlExtractIndicatorPanel.Size = new System.Drawing.Size(372, 121);
      this.ctlExtractIndicatorPanel.TabIndex = 3;
      // 
      // ctlExtractListView
      // 
      this.ctlExtractListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlExtractListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ctlExtractMusicTitleColumnHeader,
            this.ctlExtractVocalNameColumnHeader,
            this.ctlExtractStartTimeColumnHeader,
            this.ctlExtractStopTimeColumnHeader,
            this.ctlExtractSpanTimeColumnHeader,
            this.ctlExtractFadeTypeColumnHeader});
      this.ctlExtractListView.ContextMenuStrip = this.cptExtractContextMenuStrip;
      this.ctlExtractListView.FullRowSelect = true;
      this.ctlExtractListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.ctlExtractListView.HideSelection = false;
      this.ctlExtractListView.Location = new System.Drawing.Point(3, 3);
      this.ctlExtractListView.MultiSelect = false;
      this.ctlExtractListView.Name = "ctlExtractListView";
      this.ctlExtractListView.Size = new System.Drawing.Size(365, 113);
      this.ctlExtractListView.TabIndex = 2;
      this.ctlExtractListView.UseCompatibleStateImageBehavior = false;
      this.ctlExtractListView.View = System.Windows.Forms.View.Details;
      this.ctlExtractListView.SelectedIndexChanged += new System.EventHandler(this.ctlExtractListView_SelectedIndexChanged);
      this.ctlExtractListView.DoubleClick += new System.EventHandler(this.ctlExtractListView_DoubleClick);
      // 
      // ctlExtractMusicTitleColumnHeader
      // 
      this.ctlExtractMusicTitleColumnHeader.Text = "曲名";
      this.ctlExtractMusicTitleColumnHeader.Width = 114;
      // 
      // ctlExtractVocalNameColumnHeader
      // 
      this.ctlExtractVocalNameColumnHeader.Text = "歌手名";
      this.ctlExtractVocalNameColumnHeader.Width = 113;
      // 
      // ctlExtractStartTimeColumnHeader
      // 
      this.ctlExtractStartTimeColumnHeader.Text = "開始時間";
      this.ctlExtractStartTimeColumnHeader.Width = 72;
      // 
      // ctlExtractStopTimeColumnHeader
      // 
      this.ctlExtractStopTimeColumnHeader.Text = "終了時間";
      this.ctlExtractStopTimeColumnHeader.Width = 70;
      // 
      // ctlExtractSpanTimeColumnHeader
      // 
      this.ctlExtractSpanTimeColumnHeader.Text = "時間間隔";
      // 
      // ctlExtractFadeTypeColumnHeader
      // 
      this.ctlExtractFadeTypeColumnHeader.Text = "フェード";
      // 
      // cptExtractContextMenuStrip
      // 
      this.cptExtractContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlExAdoptToolStripMenuItem,
            this.ctlExPalyToolStripMenuItem,
            this.ctlExToolStripSeparator,
            this.ctlExAddToolStripMenuItem,
            this.ctlExDeleteToolStripMenuItem});
      this.cptExtractContextMenuStrip.Name = "cptExtractContextMenuStrip";
      this.cptExtractContextMenuStrip.Size = new System.Drawing.Size(101, 98);
      // 
      // ctlExAdoptToolStripMenuItem
      // 
      this.ctlExAdoptToolStripMenuItem.Name = "ctlExAdoptToolStripMenuItem";
      this.ctlExAdoptToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
      this.ctlExAdoptToolStripMenuItem.Text = "採用";
      this.ctlExAdoptToolStripMenuItem.Click += new System.EventHandler(this.ctlExAdoptToolStripMenuItem_Click);
      // 
      // ctlExPalyToolStripMenuItem
      // 
      this.ctlExPalyToolStripMenuItem.Name = "ctlExPalyToolStripMenuItem";
      this.ctlExPalyToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
      this.ctlExPalyToolStripMenuItem.Text = "再生";
      this.ctlExPalyToolStripMenuItem.Click += new System.EventHandler(this.ctlExPalyToolStripMenuItem_Click);
      // 
      // ctlExToolStripSeparator
      // 
      this.ctlExToolStripSeparator.Name = "ctlExToolStripSeparator";
      this.ctlExToolStripSeparator.Size = new System.Drawing.Size(97, 6);
      // 
      // ctlExAddToolStripMenuItem
      // 
      this.ctlExAddToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.リストの追加;
      this.ctlExAddToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlExAddToolStripMenuItem.Name = "ctlExAddToolStripMenuItem";
      this.ctlExAddToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
      this.ctlExAddToolStripMenuItem.Text = "追加";
      this.ctlExAddToolStripMenuItem.Click += new System.EventHandler(this.ctlExAddToolStripMenuItem_Click);
      // 
      // ctlExDeleteToolStripMenuItem
      // 
      this.ctlExDeleteToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.削除;
      this.ctlExDeleteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlExDeleteToolStripMenuItem.Name = "ctlExDeleteToolStripMenuItem";
      this.ctlExDeleteToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
      this.ctlExDeleteToolStripMenuItem.Text = "削除";
      this.ctlExDeleteToolStripMenuItem.Click += new System.EventHandler(this.ctlExDeleteToolStripMenuItem_Click);
      // 
      // ctlExtractListLabel
      // 
      this.ctlExtractListLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlExtractListLabel.AutoSize = true;
      this.ctlExtractListLabel.Location = new System.Drawing.Point(165, 9);
      this.ctlExtractListLabel.Name = "ctlExtractListLabel";
      this.ctlExtractListLabel.Size = new System.Drawing.Size(53, 12);
      this.ctlExtractListLabel.TabIndex = 0;
      this.ctlExtractListLabel.Text = "抽出リスト";
      this.ctlExtractListLabel.Click += new System.EventHandler(this.ctlExtractListLabel_Click);
      // 
      // ctlAdoptButton
      // 
      this.ctlAdoptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlAdoptButton.Location = new System.Drawing.Point(313, 5);
      this.ctlAdoptButton.Name = "ctlAdoptButton";
      this.ctlAdoptButton.Size = new System.Drawing.Size(60, 20);
      this.ctlAdoptButton.TabIndex = 1;
      this.ctlAdoptButton.Text = "採用→";
      this.ctlAdoptButton.UseVisualStyleBackColor = true;
      this.ctlAdoptButton.Click += new System.EventHandler(this.ctlAdoptButton_Click);
      // 
      // ctlAdoptIndicatorPanel
      // 
      this.ctlAdoptIndicatorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlAdoptIndicatorPanel.Controls.Add(this.ctlAdoptListView);
      this.ctlAdoptIndicatorPanel.Location = new System.Drawing.Point(4, 28);
      this.ctlAdoptIndicatorPanel.Name = "ctlAdoptIndicatorPanel";
      this.ctlAdoptIndicatorPanel.Size = new System.Drawing.Size(370, 121);
      this.ctlAdoptIndicatorPanel.TabIndex = 3;
      // 
      // ctlAdoptListView
      // 
      this.ctlAdoptListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlAdoptListView.CheckBoxes = true;
      this.ctlAdoptListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ctlAdoptMusicTitleColumnHeader,
            this.ctlAdoptVocalNameColumnHeader,
            this.ctlAdoptStartTimeColumnHeader,
            this.ctlAdoptStopTimeColumnHeader,
            this.ctlAdoptSpanTimeColumnHeader,
            this.ctlAdoptFadeTypeColumnHeader});
      this.ctlAdoptListView.ContextMenuStrip = this.cptAdoptContextMenuStrip;
      this.ctlAdoptListView.FullRowSelect = true;
      this.ctlAdoptListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.ctlAdoptListView.HideSelection = false;
      this.ctlAdoptListView.Location = new System.Drawing.Point(3, 3);
      this.ctlAdoptListView.MultiSelect = false;
      this.ctlAdoptListView.Name = "ctlAdoptListView";
      this.ctlAdoptListView.Size = new System.Drawing.Size(363, 113);
      this.ctlAdoptListView.TabIndex = 2;
      this.ctlAdoptListView.UseCompatibleStateImageBehavior = false;
      this.ctlAdoptListView.View = System.Windows.Forms.View.Details;
      this.ctlAdoptListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ctlAdoptListView_ItemChecked);
      this.ctlAdoptListView.SelectedIndexChanged += new System.EventHandler(this.ctlAdoptListView_SelectedIndexChanged);
      this.ctlAdoptListView.DoubleClick += new System.EventHandler(this.ctlAdoptListView_DoubleClick);
      // 
      // ctlAdoptMusicTitleColumnHeader
      // 
      this.ctlAdoptMusicTitleColumnHeader.Text = "[保存対象]\u3000曲名";
      this.ctlAdoptMusicTitleColumnHeader.Width = 113;
      // 
      // ctlAdoptVocalNameColumnHeader
      // 
      this.ctlAdoptVocalNameColumnHeader.Text = "歌手名";
      this.ctlAdoptVocalNameColumnHeader.Width = 113;
      // 
      // ctlAdoptStartTimeColumnHeader
      // 
      this.ctlAdoptStartTimeColumnHeader.Text = "開始時間";
      this.ctlAdoptStartTimeColumnHeader.Width = 72;
      // 
      // ctlAdoptStopTimeColumnHeader
      // 
      this.ctlAdoptStopTimeColumnHeader.Text = "終了時間";
      this.ctlAdoptStopTimeColumnHeader.Width = 73;
      // 
      // ctlAdoptSpanTimeColumnHeader
      // 
      this.ctlAdoptSpanTimeColumnHeader.Text = "時間間隔";
      // 
      // ctlAdoptFadeTypeColumnHeader
      // 
      this.ctlAdoptFadeTypeColumnHeader.Text = "フェード";
      // 
      // cptAdoptContextMenuStrip
      // 
      this.cptAdoptContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlAdAddToolStripMenuItem,
            this.ctlAdPlayToolStripMenuItem,
            this.ctlAdToolStripSeparator1,
            this.ctlAdDeleteToolStripMenuItem});
      this.cptAdoptContextMenuStrip.Name = "cptAdoptContextMenuStrip";
      this.cptAdoptContextMenuStrip.Size = new System.Drawing.Size(101, 76);
      // 
      // ctlAdAddToolStripMenuItem
      // 
      this.ctlAdAddToolStripMenuItem.Name = "ctlAdAddToolStripMenuItem";
      this.ctlAdAddToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
      this.ctlAdAddToolStripMenuItem.Text = "取消";
      this.ctlAdAddToolStripMenuItem.Click += new System.EventHandler(this.ctlAdAddToolStripMenuItem_Click);
      // 
      // ctlAdPlayToolStripMenuItem
      // 
      this.ctlAdPlayToolStripMenuItem.Name = "ctlAdPlayToolStripMenuItem";
      this.ctlAdPlayToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
      this.ctlAdPlayToolStripMenuItem.Text = "再生";
      this.ctlAdPlayToolStripMenuItem.Click += new System.EventHandler(this.ctlAdPlayToolStripMenuItem_Click);
      // 
      // ctlAdToolStripSeparator1
      // 
      this.ctlAdToolStripSeparator1.Name = "ctlAdToolStripSeparator1";
      this.ctlAdToolStripSeparator1.Size = new System.Drawing.Size(97, 6);
      // 
      // ctlAdDeleteToolStripMenuItem
      // 
      this.ctlAdDeleteToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.削除;
      this.ctlAdDeleteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlAdDeleteToolStripMenuItem.Name = "ctlAdDeleteToolStripMenuItem";
      this.ctlAdDeleteToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
      this.ctlAdDeleteToolStripMenuItem.Text = "削除";
      this.ctlAdDeleteToolStripMenuItem.Click += new System.EventHandler(this.ctlAdDeleteToolStripMenuItem_Click);
      // 
      // ctlAdoptListLabel
      // 
      this.ctlAdoptListLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlAdoptListLabel.AutoSize = true;
      this.ctlAdoptListLabel.Location = new System.Drawing.Point(165, 9);
      this.ctlAdoptListLabel.Name = "ctlAdoptListLabel";
      this.ctlAdoptListLabel.Size = new System.Drawing.Size(53, 12);
      this.ctlAdoptListLabel.TabIndex = 1;
      this.ctlAdoptListLabel.Text = "採用リスト";
      this.ctlAdoptListLabel.Click += new System.EventHandler(this.ctlAdoptListLabel_Click);
      // 
      // ctlCancelButton
      // 
      this.ctlCancelButton.Location = new System.Drawing.Point(7, 5);
      this.ctlCancelButton.Name = "ctlCancelButton";
      this.ctlCancelButton.Size = new System.Drawing.Size(60, 20);
      this.ctlCancelButton.TabIndex = 0;
      this.ctlCancelButton.Text = "←取消";
      this.ctlCancelButton.UseVisualStyleBackColor = true;
      this.ctlCancelButton.Click += new System.EventHandler(this.ctlCancelButton_Click);
      // 
      // cptEditorStatusStrip
      // 
      this.cptEditorStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlToolStripStatusLabel});
      this.cptEditorStatusStrip.Location = new System.Drawing.Point(0, 519);
      this.cptEditorStatusStrip.Name = "cptEditorStatusStrip";
      this.cptEditorStatusStrip.Size = new System.Drawing.Size(792, 22);
      this.cptEditorStatusStrip.TabIndex = 26;
      this.cptEditorStatusStrip.Text = "statusStrip1";
      // 
      // ctlToolStripStatusLabel
      // 
      this.ctlToolStripStatusLabel.Name = "ctlToolStripStatusLabel";
      this.ctlToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
      // 
      // cptEditorMenuStrip
      // 
      this.cptEditorMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlFileToolStripMenuItem,
            this.ctlEditToolStripMenuItem,
            this.ctlPlayToolStripMenuItem,
            this.ctlHelpToolStripMenuItem});
      this.cptEditorMenuStrip.Location = new System.Drawing.Point(0, 0);
      this.cptEditorMenuStrip.Name = "cptEditorMenuStrip";
      this.cptEditorMenuStrip.Size = new System.Drawing.Size(792, 26);
      this.cptEditorMenuStrip.TabIndex = 0;
      this.cptEditorMenuStrip.Text = "menuStrip1";
      // 
      // ctlFileToolStripMenuItem
      // 
      this.ctlFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlListSaveToolStripMenuItem,
            this.ctlListLoadToolStripMenuItem,
            this.ctlFile1ToolStripSeparator,
            this.ctlTextSaveToolStripMenuItem,
            this.ctlTextLoadToolStripMenuItem,
            this.ctlFile2ToolStripSeparator,
            this.ctlMusicSaveToolStripMenuItem,
            this.ctlFile3toolStripSeparator,
            this.ctlCloseToolStripMenuItem});
      this.ctlFileToolStripMenuItem.Name = "ctlFileToolStripMenuItem";
      this.ctlFileToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
      this.ctlFileToolStripMenuItem.Text = "ファイル(&F)";
      // 
      // ctlListSaveToolStripMenuItem
      // 
      this.ctlListSaveToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.リストを保存;
      this.ctlListSaveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlListSaveToolStripMenuItem.Name = "ctlListSaveToolStripMenuItem";
      this.ctlListSaveToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlListSaveToolStripMenuItem.Text = "リストの保存(&L)...";
      this.ctlListSaveToolStripMenuItem.Click += new System.EventHandler(this.ctlListSaveToolStripMenuItem_Click);
      // 
      // ctlListLoadToolStripMenuItem
      // 
      this.ctlListLoadToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.リストを復帰;
      this.ctlListLoadToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlListLoadToolStripMenuItem.Name = "ctlListLoadToolStripMenuItem";
      this.ctlListLoadToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlListLoadToolStripMenuItem.Text = "リストの復帰(&M)...";
      this.ctlListLoadToolStripMenuItem.Click += new System.EventHandler(this.ctlListLoadToolStripMenuItem_Click);
      // 
      // ctlFile1ToolStripSeparator
      // 
      this.ctlFile1ToolStripSeparator.Name = "ctlFile1ToolStripSeparator";
      this.ctlFile1ToolStripSeparator.Size = new System.Drawing.Size(258, 6);
      // 
      // ctlTextSaveToolStripMenuItem
      // 
      this.ctlTextSaveToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.リストをテキストで保存;
      this.ctlTextSaveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlTextSaveToolStripMenuItem.Name = "ctlTextSaveToolStripMenuItem";
      this.ctlTextSaveToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlTextSaveToolStripMenuItem.Text = "タイトルをテキストで保存(&T)...";
      this.ctlTextSaveToolStripMenuItem.Click += new System.EventHandler(this.ctlTextSaveToolStripMenuItem_Click);
      // 
      // ctlTextLoadToolStripMenuItem
      // 
      this.ctlTextLoadToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.リストをテキストで復帰;
      this.ctlTextLoadToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlTextLoadToolStripMenuItem.Name = "ctlTextLoadToolStripMenuItem";
      this.ctlTextLoadToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlTextLoadToolStripMenuItem.Text = "タイトルをテキストで復帰(&U)...";
      this.ctlTextLoadToolStripMenuItem.Click += new System.EventHandler(this.ctlTextLoadToolStripMenuItem_Click);
      // 
      // ctlFile2ToolStripSeparator
      // 
      this.ctlFile2ToolStripSeparator.Name = "ctlFile2ToolStripSeparator";
      this.ctlFile2ToolStripSeparator.Size = new System.Drawing.Size(258, 6);
      // 
      // ctlMusicSaveToolStripMenuItem
      // 
      this.ctlMusicSaveToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.音楽ファイルの保存;
      this.ctlMusicSaveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlMusicSaveToolStripMenuItem.Name = "ctlMusicSaveToolStripMenuItem";
      this.ctlMusicSaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this.ctlMusicSaveToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlMusicSaveToolStripMenuItem.Text = "楽曲ファイルの保存(&S)...";
      this.ctlMusicSaveToolStripMenuItem.Click += new System.EventHandler(this.ctlMusicSaveToolStripMenuItem_Click);
      // 
      // ctlFile3toolStripSeparator
      // 
      this.ctlFile3toolStripSeparator.Name = "ctlFile3toolStripSeparator";
      this.ctlFile3toolStripSeparator.Size = new System.Drawing.Size(258, 6);
      // 
      // ctlCloseToolStripMenuItem
      // 
      this.ctlCloseToolStripMenuItem.Name = "ctlCloseToolStripMenuItem";
      this.ctlCloseToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
      this.ctlCloseToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlCloseToolStripMenuItem.Text = "閉じる(&W)";
      this.ctlCloseToolStripMenuItem.Click += new System.EventHandler(this.ctlCloseToolStripMenuItem_Click);
      // 
      // ctlEditToolStripMenuItem
      // 
      this.ctlEditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlClearToolStripMenuItem,
            this.ctlAllClearToolStripMenuItem,
            this.ctlEdit1ToolStripSeparator,
            this.ctlAdoptToolStripMenuItem,
            this.ctlCancelToolStripMenuItem,
            this.ctlEdit2ToolStripSeparator,
            this.ctlAddToolStripMenuItem,
            this.ctlRenumberToolStripMenuItem,
            this.ctlEdit3ToolStripSeparator,
            this.ctlExtractToolStripMenuItem,
            this.ctlAnalysisToolStripMenuItem,
            this.ctlEdit4ToolStripSeparator,
            this.ctlSyncToolStripMenuItem,
            this.ctlInputSyncToolStripMenuItem,
            this.ctlEdit5ToolStripSeparator,
            this.ctlTitleExtractToolStripMenuItem,
            this.ctlDictionaryToolStripMenuItem,
            this.ctlOptionToolStripMenuItem});
      this.ctlEditToolStripMenuItem.Name = "ctlEditToolStripMenuItem";
      this.ctlEditToolStripMenuItem.Size = new System.Drawing.Size(61, 22);
      this.ctlEditToolStripMenuItem.Text = "編集(&E)";
      // 
      // ctlClearToolStripMenuItem
      // 
      this.ctlClearToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.削除;
      this.ctlClearToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlClearToolStripMenuItem.Name = "ctlClearToolStripMenuItem";
      this.ctlClearToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
      this.ctlClearToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlClearToolStripMenuItem.Text = "消去(&E)";
      this.ctlClearToolStripMenuItem.Click += new System.EventHandler(this.ctlClearToolStripMenuItem_Click);
      // 
      // ctlAllClearToolStripMenuItem
      // 
      this.ctlAllClearToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.全削除;
      this.ctlAllClearToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlAllClearToolStripMenuItem.Name = "ctlAllClearToolStripMenuItem";
      this.ctlAllClearToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                  | System.Windows.Forms.Keys.E)));
      this.ctlAllClearToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlAllClearToolStripMenuItem.Text = "全消去(&C)";
      this.ctlAllClearToolStripMenuItem.Click += new System.EventHandler(this.ctlAllClearToolStripMenuItem_Click);
      // 
      // ctlEdit1ToolStripSeparator
      // 
      this.ctlEdit1ToolStripSeparator.Name = "ctlEdit1ToolStripSeparator";
      this.ctlEdit1ToolStripSeparator.Size = new System.Drawing.Size(240, 6);
      // 
      // ctlAdoptToolStripMenuItem
      // 
      this.ctlAdoptToolStripMenuItem.Name = "ctlAdoptToolStripMenuItem";
      this.ctlAdoptToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlAdoptToolStripMenuItem.Text = "採用リストに移動(&M)";
      this.ctlAdoptToolStripMenuItem.Click += new System.EventHandler(this.ctlAdoptToolStripMenuItem_Click);
      // 
      // ctlCancelToolStripMenuItem
      // 
      this.ctlCancelToolStripMenuItem.Name = "ctlCancelToolStripMenuItem";
      this.ctlCancelToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlCancelToolStripMenuItem.Text = "採用リストから取り消し(&N)";
      this.ctlCancelToolStripMenuItem.Click += new System.EventHandler(this.ctlCancelToolStripMenuItem_Click);
      // 
      // ctlEdit2ToolStripSeparator
      // 
      this.ctlEdit2ToolStripSeparator.Name = "ctlEdit2ToolStripSeparator";
      this.ctlEdit2ToolStripSeparator.Size = new System.Drawing.Size(240, 6);
      // 
      // ctlAddToolStripMenuItem
      // 
      this.ctlAddToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.リストの追加;
      this.ctlAddToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlAddToolStripMenuItem.Name = "ctlAddToolStripMenuItem";
      this.ctlAddToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlAddToolStripMenuItem.Text = "リストの追加(&A)";
      this.ctlAddToolStripMenuItem.Click += new System.EventHandler(this.ctlAddToolStripMenuItem_Click);
      // 
      // ctlRenumberToolStripMenuItem
      // 
      this.ctlRenumberToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.リナンバー;
      this.ctlRenumberToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlRenumberToolStripMenuItem.Name = "ctlRenumberToolStripMenuItem";
      this.ctlRenumberToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlRenumberToolStripMenuItem.Text = "リストのリナンバー(&R)";
      this.ctlRenumberToolStripMenuItem.Click += new System.EventHandler(this.ctlRenumberToolStripMenuItem_Click);
      // 
      // ctlEdit3ToolStripSeparator
      // 
      this.ctlEdit3ToolStripSeparator.Name = "ctlEdit3ToolStripSeparator";
      this.ctlEdit3ToolStripSeparator.Size = new System.Drawing.Size(240, 6);
      // 
      // ctlExtractToolStripMenuItem
      // 
      this.ctlExtractToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.抽出実行;
      this.ctlExtractToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlExtractToolStripMenuItem.Name = "ctlExtractToolStripMenuItem";
      this.ctlExtractToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlExtractToolStripMenuItem.Text = "抽出実行(&X)";
      this.ctlExtractToolStripMenuItem.Click += new System.EventHandler(this.ctlExtractToolStripMenuItem_Click);
      // 
      // ctlAnalysisToolStripMenuItem
      // 
      this.ctlAnalysisToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.再解析;
      this.ctlAnalysisToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlAnalysisToolStripMenuItem.Name = "ctlAnalysisToolStripMenuItem";
      this.ctlAnalysisToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
      this.ctlAnalysisToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlAnalysisToolStripMenuItem.Text = "再解析(&B)";
      this.ctlAnalysisToolStripMenuItem.Click += new System.EventHandler(this.ctlAnalysisToolStripMenuItem_Click);
      // 
      // ctlEdit4ToolStripSeparator
      // 
      this.ctlEdit4ToolStripSeparator.Name = "ctlEdit4ToolStripSeparator";
      this.ctlEdit4ToolStripSeparator.Size = new System.Drawing.Size(240, 6);
      // 
      // ctlSyncToolStripMenuItem
      // 
      this.ctlSyncToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.同期実行;
      this.ctlSyncToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlSyncToolStripMenuItem.Name = "ctlSyncToolStripMenuItem";
      this.ctlSyncToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlSyncToolStripMenuItem.Text = "自動同期実行(&S)";
      this.ctlSyncToolStripMenuItem.Click += new System.EventHandler(this.ctlSyncToolStripMenuItem_Click);
      // 
      // ctlInputSyncToolStripMenuItem
      // 
      this.ctlInputSyncToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.同期入力;
      this.ctlInputSyncToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlInputSyncToolStripMenuItem.Name = "ctlInputSyncToolStripMenuItem";
      this.ctlInputSyncToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlInputSyncToolStripMenuItem.Text = "同期入力(&I)...";
      this.ctlInputSyncToolStripMenuItem.Click += new System.EventHandler(this.ctlInputSyncToolStripMenuItem_Click);
      // 
      // ctlEdit5ToolStripSeparator
      // 
      this.ctlEdit5ToolStripSeparator.Name = "ctlEdit5ToolStripSeparator";
      this.ctlEdit5ToolStripSeparator.Size = new System.Drawing.Size(240, 6);
      // 
      // ctlTitleExtractToolStripMenuItem
      // 
      this.ctlTitleExtractToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.タイトルをWebから抽出;
      this.ctlTitleExtractToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlTitleExtractToolStripMenuItem.Name = "ctlTitleExtractToolStripMenuItem";
      this.ctlTitleExtractToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlTitleExtractToolStripMenuItem.Text = "タイトルをWebから抽出(&W)...";
      this.ctlTitleExtractToolStripMenuItem.Click += new System.EventHandler(this.ctlTitleExtractToolStripMenuItem_Click);
      // 
      // ctlDictionaryToolStripMenuItem
      // 
      this.ctlDictionaryToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.辞書に登録;
      this.ctlDictionaryToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlDictionaryToolStripMenuItem.Name = "ctlDictionaryToolStripMenuItem";
      this.ctlDictionaryToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlDictionaryToolStripMenuItem.Text = "辞書に登録(&J)";
      this.ctlDictionaryToolStripMenuItem.Click += new System.EventHandler(this.ctlDictionaryToolStripMenuItem_Click);
      // 
      // ctlOptionToolStripMenuItem
      // 
      this.ctlOptionToolStripMenuItem.Image = global::MusicExtractor.Properties.Resources.オプション;
      this.ctlOptionToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlOptionToolStripMenuItem.Name = "ctlOptionToolStripMenuItem";
      this.ctlOptionToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
      this.ctlOptionToolStripMenuItem.Text = "オプション(&O)...";
      this.ctlOptionToolStripMenuItem.Click += new System.EventHandler(this.ctlOptionToolStripMenuItem_Click);
      // 
      // ctlPlayToolStripMenuItem
      // 
      this.ctlPlayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlPlayOneToolStripMenuItem,
            this.ctlStopToolStripMenuItem,
            this.ctlPlay1ToolStripSeparator,
            this.ctlPlayHeadToolStripMenuItem,
            this.ctlPlayTailToolStripMenuItem});
      this.ctlPlayToolStripMenuItem.Name = "ctlPlayToolStripMenuItem";
      this.ctlPlayToolStripMenuItem.Size = new System.Drawing.Size(61, 22);
      this.ctlPlayToolStripMenuItem.Text = "再生(&P)";
      // 
      // ctlPlayOneToolStripMenuItem
      // 
      this.ctlPlayOneToolStripMenuItem.Name = "ctlPlayOneToolStripMenuItem";
      this.ctlPlayOneToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
      this.ctlPlayOneToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
      this.ctlPlayOneToolStripMenuItem.Text = "再生(&P)";
      this.ctlPlayOneToolStripMenuItem.Click += new System.EventHandler(this.ctlPlayOneToolStripMenuItem_Click);
      // 
      // ctlStopToolStripMenuItem
      // 
      this.ctlStopToolStripMenuItem.Name = "ctlStopToolStripMenuItem";
      this.ctlStopToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
      this.ctlStopToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
      this.ctlStopToolStripMenuItem.Text = "停止(&T)";
      this.ctlStopToolStripMenuItem.Click += new System.EventHandler(this.ctlStopToolStripMenuItem_Click);
      // 
      // ctlPlay1ToolStripSeparator
      // 
      this.ctlPlay1ToolStripSeparator.Name = "ctlPlay1ToolStripSeparator";
      this.ctlPlay1ToolStripSeparator.Size = new System.Drawing.Size(163, 6);
      // 
      // ctlPlayHeadToolStripMenuItem
      // 
      this.ctlPlayHeadToolStripMenuItem.Name = "ctlPlayHeadToolStripMenuItem";
      this.ctlPlayHeadToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
      this.ctlPlayHeadToolStripMenuItem.Text = "開始位置再生(&B)";
      this.ctlPlayHeadToolStripMenuItem.Click += new System.EventHandler(this.ctlPlayHeadToolStripMenuItem_Click);
      // 
      // ctlPlayTailToolStripMenuItem
      // 
      this.ctlPlayTailToolStripMenuItem.Name = "ctlPlayTailToolStripMenuItem";
      this.ctlPlayTailToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
      this.ctlPlayTailToolStripMenuItem.Text = "終了位置再生(&E)";
      this.ctlPlayTailToolStripMenuItem.Click += new System.EventHandler(this.ctlPlayTailToolStripMenuItem_Click);
      // 
      // ctlHelpToolStripMenuItem
      // 
      this.ctlHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlOnlineHelpToolStripMenuItem,
            this.ctlMailToolStripMenuItem,
            this.ctlListDownloadToolStripMenuItem});
      this.ctlHelpToolStripMenuItem.Name = "ctlHelpToolStripMenuItem";
      this.ctlHelpToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
      this.ctlHelpToolStripMenuItem.Text = "ヘルプ(&H)";
      // 
      // ctlOnlineHelpToolStripMenuItem
      // 
      this.ctlOnlineHelpToolStripMenuItem.Name = "ctlOnlineHelpToolStripMenuItem";
      this.ctlOnlineHelpToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlOnlineHelpToolStripMenuItem.Text = "オンラインヘルプ(&H)";
      this.ctlOnlineHelpToolStripMenuItem.Click += new System.EventHandler(this.ctlOnlineHelpToolStripMenuItem_Click);
      // 
      // ctlMailToolStripMenuItem
      // 
      this.ctlMailToolStripMenuItem.Name = "ctlMailToolStripMenuItem";
      this.ctlMailToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlMailToolStripMenuItem.Text = "質問を送信(&Q)...";
      this.ctlMailToolStripMenuItem.Click += new System.EventHandler(this.ctlMailToolStripMenuItem_Click);
      // 
      // ctlListDownloadToolStripMenuItem
      // 
      this.ctlListDownloadToolStripMenuItem.Name = "ctlListDownloadToolStripMenuItem";
      this.ctlListDownloadToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
      this.ctlListDownloadToolStripMenuItem.Text = "リストファイルをダウンロード(&L)";
      this.ctlListDownloadToolStripMenuItem.Click += new System.EventHandler(this.ctlListDownloadToolStripMenuItem_Click);
      // 
      // cptEditorToolStrip
      // 
      this.cptEditorToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlListSaveToolStripButton,
            this.ctlListLoadToolStripButton,
            this.ctlToolStripSeparator1,
            this.ctlTextSaveToolStripButton,
            this.ctlTextLoadToolStripButton,
            this.ctlToolStripSeparator2,
            this.ctlMusicSaveToolStripButton,
            this.ctlToolStripSeparator3,
            this.ctlClearToolStripButton,
            this.ctlAllClearToolStripButton,
            this.ctlToolStripSeparator4,
            this.ctlAddToolStripButton,
            this.ctlRenumberToolStripButton,
            this.ctlToolStripSeparator5,
            this.ctlExtractToolStripButton,
            this.ctlAnalysisToolStripButton,
            this.ctlToolStripSeparator6,
            this.ctlSyncToolStripButton,
            this.ctlInputSyncToolStripButton,
            this.ctlToolStripSeparator7,
            this.ctlTitleExtractToolStripButton,
            this.ctlDictionaryToolStripButton,
            this.ctlOptionToolStripButton});
      this.cptEditorToolStrip.Location = new System.Drawing.Point(0, 26);
      this.cptEditorToolStrip.Name = "cptEditorToolStrip";
      this.cptEditorToolStrip.Size = new System.Drawing.Size(792, 25);
      this.cptEditorToolStrip.TabIndex = 1;
      this.cptEditorToolStrip.Text = "toolStrip1";
      // 
      // ctlListSaveToolStripButton
      // 
      this.ctlListSaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlListSaveToolStripButton.Image = global::MusicExtractor.Properties.Resources.リストを保存;
      this.ctlListSaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlListSaveToolStripButton.Name = "ctlListSaveToolStripButton";
      this.ctlListSaveToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlListSaveToolStripButton.ToolTipText = "リストの保存";
      this.ctlListSaveToolStripButton.Click += new System.EventHandler(this.ctlListSaveToolStripButton_Click);
      // 
      // ctlListLoadToolStripButton
      // 
      this.ctlListLoadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlListLoadToolStripButton.Image = global::MusicExtractor.Properties.Resources.リストを復帰;
      this.ctlListLoadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlListLoadToolStripButton.Name = "ctlListLoadToolStripButton";
      this.ctlListLoadToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlListLoadToolStripButton.ToolTipText = "リストの復帰";
      this.ctlListLoadToolStripButton.Click += new System.EventHandler(this.ctlListLoadToolStripButton_Click);
      // 
      // ctlToolStripSeparator1
      // 
      this.ctlToolStripSeparator1.Name = "ctlToolStripSeparator1";
      this.ctlToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // ctlTextSaveToolStripButton
      // 
      this.ctlTextSaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlTextSaveToolStripButton.Image = global::MusicExtractor.Properties.Resources.リストをテキストで保存;
      this.ctlTextSaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlTextSaveToolStripButton.Name = "ctlTextSaveToolStripButton";
      this.ctlTextSaveToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlTextSaveToolStripButton.ToolTipText = "タイトルをテキストで保存";
      this.ctlTextSaveToolStripButton.Click += new System.EventHandler(this.ctlTextSaveToolStripButton_Click);
      // 
      // ctlTextLoadToolStripButton
      // 
      this.ctlTextLoadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlTextLoadToolStripButton.Image = global::MusicExtractor.Properties.Resources.リストをテキストで復帰;
      this.ctlTextLoadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlTextLoadToolStripButton.Name = "ctlTextLoadToolStripButton";
      this.ctlTextLoadToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlTextLoadToolStripButton.ToolTipText = "タイトルをテキストで復帰";
      this.ctlTextLoadToolStripButton.Click += new System.EventHandler(this.ctlTextLoadToolStripButton_Click);
      // 
      // ctlToolStripSeparator2
      // 
      this.ctlToolStripSeparator2.Name = "ctlToolStripSeparator2";
      this.ctlToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // ctlMusicSaveToolStripButton
      // 
      this.ctlMusicSaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlMusicSaveToolStripButton.Image = global::MusicExtractor.Properties.Resources.音楽ファイルの保存;
      this.ctlMusicSaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlMusicSaveToolStripButton.Name = "ctlMusicSaveToolStripButton";
      this.ctlMusicSaveToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlMusicSaveToolStripButton.ToolTipText = "楽曲ファイルの保存";
      this.ctlMusicSaveToolStripButton.Click += new System.EventHandler(this.ctlMusicSaveToolStripButton_Click);
      // 
      // ctlToolStripSeparator3
      // 
      this.ctlToolStripSeparator3.Name = "ctlToolStripSeparator3";
      this.ctlToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // ctlClearToolStripButton
      // 
      this.ctlClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlClearToolStripButton.Image = global::MusicExtractor.Properties.Resources.削除;
      this.ctlClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlClearToolStripButton.Name = "ctlClearToolStripButton";
      this.ctlClearToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlClearToolStripButton.ToolTipText = "消去";
      this.ctlClearToolStripButton.Click += new System.EventHandler(this.ctlClearToolStripButton_Click);
      // 
      // ctlAllClearToolStripButton
      // 
      this.ctlAllClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlAllClearToolStripButton.Image = global::MusicExtractor.Properties.Resources.全削除;
      this.ctlAllClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlAllClearToolStripButton.Name = "ctlAllClearToolStripButton";
      this.ctlAllClearToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlAllClearToolStripButton.ToolTipText = "全消去";
      this.ctlAllClearToolStripButton.Click += new System.EventHandler(this.ctlAllClearToolStripButton_Click);
      // 
      // ctlToolStripSeparator4
      // 
      this.ctlToolStripSeparator4.Name = "ctlToolStripSeparator4";
      this.ctlToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
      // 
      // ctlAddToolStripButton
      // 
      this.ctlAddToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlAddToolStripButton.Image = global::MusicExtractor.Properties.Resources.リストの追加;
      this.ctlAddToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlAddToolStripButton.Name = "ctlAddToolStripButton";
      this.ctlAddToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlAddToolStripButton.ToolTipText = "リストの追加";
      this.ctlAddToolStripButton.Click += new System.EventHandler(this.ctlAddToolStripButton_Click);
      // 
      // ctlRenumberToolStripButton
      // 
      this.ctlRenumberToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlRenumberToolStripButton.Image = global::MusicExtractor.Properties.Resources.リナンバー;
      this.ctlRenumberToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlRenumberToolStripButton.Name = "ctlRenumberToolStripButton";
      this.ctlRenumberToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlRenumberToolStripButton.ToolTipText = "リストのリナンバー";
      this.ctlRenumberToolStripButton.Click += new System.EventHandler(this.ctlRenumberToolStripButton_Click);
      // 
      // ctlToolStripSeparator5
      // 
      this.ctlToolStripSeparator5.Name = "ctlToolStripSeparator5";
      this.ctlToolStripSeparator5.Size = new System.Drawing.Size(6, 25);
      // 
      // ctlExtractToolStripButton
      // 
      this.ctlExtractToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlExtractToolStripButton.Image = global::MusicExtractor.Properties.Resources.抽出実行;
      this.ctlExtractToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlExtractToolStripButton.Name = "ctlExtractToolStripButton";
      this.ctlExtractToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlExtractToolStripButton.ToolTipText = "抽出実行";
      this.ctlExtractToolStripButton.Click += new System.EventHandler(this.ctlExtractToolStripButton_Click);
      // 
      // ctlAnalysisToolStripButton
      // 
      this.ctlAnalysisToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlAnalysisToolStripButton.Image = global::MusicExtractor.Properties.Resources.再解析;
      this.ctlAnalysisToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlAnalysisToolStripButton.Name = "ctlAnalysisToolStripButton";
      this.ctlAnalysisToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlAnalysisToolStripButton.ToolTipText = "再解析";
      this.ctlAnalysisToolStripButton.Click += new System.EventHandler(this.ctlAnalysisToolStripButton_Click);
      // 
      // ctlToolStripSeparator6
      // 
      this.ctlToolStripSeparator6.Name = "ctlToolStripSeparator6";
      this.ctlToolStripSeparator6.Size = new System.Drawing.Size(6, 25);
      // 
      // ctlSyncToolStripButton
      // 
      this.ctlSyncToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlSyncToolStripButton.Image = global::MusicExtractor.Properties.Resources.同期実行;
      this.ctlSyncToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlSyncToolStripButton.Name = "ctlSyncToolStripButton";
      this.ctlSyncToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlSyncToolStripButton.ToolTipText = "自動同期実行";
      this.ctlSyncToolStripButton.Click += new System.EventHandler(this.ctlSyncToolStripButton_Click);
      // 
      // ctlInputSyncToolStripButton
      // 
      this.ctlInputSyncToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlInputSyncToolStripButton.Image = global::MusicExtractor.Properties.Resources.同期入力;
      this.ctlInputSyncToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlInputSyncToolStripButton.Name = "ctlInputSyncToolStripButton";
      this.ctlInputSyncToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlInputSyncToolStripButton.ToolTipText = "同期入力";
      this.ctlInputSyncToolStripButton.Click += new System.EventHandler(this.ctlInputSyncToolStripButton_Click);
      // 
      // ctlToolStripSeparator7
      // 
      this.ctlToolStripSeparator7.Name = "ctlToolStripSeparator7";
      this.ctlToolStripSeparator7.Size = new System.Drawing.Size(6, 25);
      // 
      // ctlTitleExtractToolStripButton
      // 
      this.ctlTitleExtractToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlTitleExtractToolStripButton.Image = global::MusicExtractor.Properties.Resources.タイトルをWebから抽出;
      this.ctlTitleExtractToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlTitleExtractToolStripButton.Name = "ctlTitleExtractToolStripButton";
      this.ctlTitleExtractToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlTitleExtractToolStripButton.ToolTipText = "タイトルをWebから抽出";
      this.ctlTitleExtractToolStripButton.Click += new System.EventHandler(this.ctlTitleExtractToolStripButton_Click);
      // 
      // ctlDictionaryToolStripButton
      // 
      this.ctlDictionaryToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlDictionaryToolStripButton.Image = global::MusicExtractor.Properties.Resources.辞書に登録;
      this.ctlDictionaryToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlDictionaryToolStripButton.Name = "ctlDictionaryToolStripButton";
      this.ctlDictionaryToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlDictionaryToolStripButton.ToolTipText = "辞書に登録";
      this.ctlDictionaryToolStripButton.Click += new System.EventHandler(this.ctlDictionaryToolStripButton_Click);
      // 
      // ctlOptionToolStripButton
      // 
      this.ctlOptionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ctlOptionToolStripButton.Image = global::MusicExtractor.Properties.Resources.オプション;
      this.ctlOptionToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ctlOptionToolStripButton.Name = "ctlOptionToolStripButton";
      this.ctlOptionToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.ctlOptionToolStripButton.ToolTipText = "オプション";
      this.ctlOptionToolStripButton.Click += new System.EventHandler(this.ctlOptionToolStripButton_Click);
      // 
      // ctlStartTimeLabel
      // 
      this.ctlStartTimeLabel.AutoSize = true;
      this.ctlStartTimeLabel.Location = new System.Drawing.Point(12, 128);
      this.ctlStartTimeLabel.Name = "ctlStartTimeLabel";
      this.ctlStartTimeLabel.Size = new System.Drawing.Size(45, 12);
      this.ctlStartTimeLabel.TabIndex = 2;
      this.ctlStartTimeLabel.Text = "00:00:00";
      // 
      // ctlStopTimeLabel
      // 
      this.ctlStopTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlStopTimeLabel.AutoSize = true;
      this.ctlStopTimeLabel.Location = new System.Drawing.Point(733, 128);
      this.ctlStopTimeLabel.Name = "ctlStopTimeLabel";
      this.ctlStopTimeLabel.Size = new System.Drawing.Size(45, 12);
      this.ctlStopTimeLabel.TabIndex = 10;
      this.ctlStopTimeLabel.Text = "00:00:00";
      // 
      // ctlGrobalVolumeLabel
      // 
      this.ctlGrobalVolumeLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlGrobalVolumeLabel.AutoSize = true;
      this.ctlGrobalVolumeLabel.Location = new System.Drawing.Point(369, 128);
      this.ctlGrobalVolumeLabel.Name = "ctlGrobalVolumeLabel";
      this.ctlGrobalVolumeLabel.Size = new System.Drawing.Size(41, 12);
      this.ctlGrobalVolumeLabel.TabIndex = 6;
      this.ctlGrobalVolumeLabel.Text = "全体図";
      // 
      // ctlMusicTitleTextBox
      // 
      this.ctlMusicTitleTextBox.Location = new System.Drawing.Point(44, 332);
      this.ctlMusicTitleTextBox.Name = "ctlMusicTitleTextBox";
      this.ctlMusicTitleTextBox.Size = new System.Drawing.Size(104, 19);
      this.ctlMusicTitleTextBox.TabIndex = 12;
      this.ctlMusicTitleTextBox.Leave += new System.EventHandler(this.ctlMusicTitleTextBox_Leave);
      // 
      // ctlVocalNameTextBox
      // 
      this.ctlVocalNameTextBox.Location = new System.Drawing.Point(194, 332);
      this.ctlVocalNameTextBox.Name = "ctlVocalNameTextBox";
      this.ctlVocalNameTextBox.Size = new System.Drawing.Size(104, 19);
      this.ctlVocalNameTextBox.TabIndex = 14;
      this.ctlVocalNameTextBox.Leave += new System.EventHandler(this.ctlVocalNameTextBox_Leave);
      // 
      // ctlDictionaryComboBox
      // 
      this.ctlDictionaryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ctlDictionaryComboBox.DropDownWidth = 200;
      this.ctlDictionaryComboBox.FormattingEnabled = true;
      this.ctlDictionaryComboBox.Location = new System.Drawing.Point(301, 332);
      this.ctlDictionaryComboBox.MaxDropDownItems = 50;
      this.ctlDictionaryComboBox.Name = "ctlDictionaryComboBox";
      this.ctlDictionaryComboBox.Size = new System.Drawing.Size(19, 20);
      this.ctlDictionaryComboBox.TabIndex = 15;
      this.ctlDictionaryComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlDictionaryComboBox_SelectedIndexChanged);
      // 
      // ctlStartPlayButton
      // 
      this.ctlStartPlayButton.Location = new System.Drawing.Point(399, 332);
      this.ctlStartPlayButton.Name = "ctlStartPlayButton";
      this.ctlStartPlayButton.Size = new System.Drawing.Size(42, 20);
      this.ctlStartPlayButton.TabIndex = 17;
      this.ctlStartPlayButton.Text = "開始";
      this.ctlStartPlayButton.UseVisualStyleBackColor = true;
      this.ctlStartPlayButton.Click += new System.EventHandler(this.ctlStartPlayButton_Click);
      // 
      // ctlStartBackMoveButton
      // 
      this.ctlStartBackMoveButton.Location = new System.Drawing.Point(443, 332);
      this.ctlStartBackMoveButton.Name = "ctlStartBackMoveButton";
      this.ctlStartBackMoveButton.Size = new System.Drawing.Size(26, 20);
      this.ctlStartBackMoveButton.TabIndex = 18;
      this.ctlStartBackMoveButton.Text = "<<";
      this.ctlStartBackMoveButton.UseVisualStyleBackColor = true;
      this.ctlStartBackMoveButton.Click += new System.EventHandler(this.ctlStartBackMoveButton_Click);
      // 
      // ctlStartForwardMoveButton
      // 
      this.ctlStartForwardMoveButton.Location = new System.Drawing.Point(471, 332);
      this.ctlStartForwardMoveButton.Name = "ctlStartForwardMoveButton";
      this.ctlStartForwardMoveButton.Size = new System.Drawing.Size(26, 20);
      this.ctlStartForwardMoveButton.TabIndex = 19;
      this.ctlStartForwardMoveButton.Text = ">>";
      this.ctlStartForwardMoveButton.UseVisualStyleBackColor = true;
      this.ctlStartForwardMoveButton.Click += new System.EventHandler(this.ctlStartForwardMoveButton_Click);
      // 
      // ctlStopPlayButton
      // 
      this.ctlStopPlayButton.Location = new System.Drawing.Point(570, 332);
      this.ctlStopPlayButton.Name = "ctlStopPlayButton";
      this.ctlStopPlayButton.Size = new System.Drawing.Size(42, 20);
      this.ctlStopPlayButton.TabIndex = 21;
      this.ctlStopPlayButton.Text = "終了";
      this.ctlStopPlayButton.UseVisualStyleBackColor = true;
      this.ctlStopPlayButton.Click += new System.EventHandler(this.ctlStopPlayButton_Click);
      // 
      // ctlStopForwardMoveButton
      // 
      this.ctlStopForwardMoveButton.Location = new System.Drawing.Point(642, 332);
      this.ctlStopForwardMoveButton.Name = "ctlStopForwardMoveButton";
      this.ctlStopForwardMoveButton.Size = new System.Drawing.Size(26, 20);
      this.ctlStopForwardMoveButton.TabIndex = 23;
      this.ctlStopForwardMoveButton.Text = ">>";
      this.ctlStopForwardMoveButton.UseVisualStyleBackColor = true;
      this.ctlStopForwardMoveButton.Click += new System.EventHandler(this.ctlStopForwardMoveButton_Click);
      // 
      // ctlStopBackMoveButton
      // 
      this.ctlStopBackMoveButton.Location = new System.Drawing.Point(614, 332);
      this.ctlStopBackMoveButton.Name = "ctlStopBackMoveButton";
      this.ctlStopBackMoveButton.Size = new System.Drawing.Size(26, 20);
      this.ctlStopBackMoveButton.TabIndex = 22;
      this.ctlStopBackMoveButton.Text = "<<";
      this.ctlStopBackMoveButton.UseVisualStyleBackColor = true;
      this.ctlStopBackMoveButton.Click += new System.EventHandler(this.ctlStopBackMoveButton_Click);
      // 
      // ctlMusicTitleLabel
      // 
      this.ctlMusicTitleLabel.AutoSize = true;
      this.ctlMusicTitleLabel.Location = new System.Drawing.Point(12, 335);
      this.ctlMusicTitleLabel.Name = "ctlMusicTitleLabel";
      this.ctlMusicTitleLabel.Size = new System.Drawing.Size(29, 12);
      this.ctlMusicTitleLabel.TabIndex = 11;
      this.ctlMusicTitleLabel.Text = "曲名";
      // 
      // ctlVocalNameLabel
      // 
      this.ctlVocalNameLabel.AutoSize = true;
      this.ctlVocalNameLabel.Location = new System.Drawing.Point(150, 335);
      this.ctlVocalNameLabel.Name = "ctlVocalNameLabel";
      this.ctlVocalNameLabel.Size = new System.Drawing.Size(41, 12);
      this.ctlVocalNameLabel.TabIndex = 13;
      this.ctlVocalNameLabel.Text = "歌手名";
      // 
      // ctlFadeSelectComboBox
      // 
      this.ctlFadeSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ctlFadeSelectComboBox.FormattingEnabled = true;
      this.ctlFadeSelectComboBox.Items.AddRange(new object[] {
            "なし",
            "フィードイン",
            "フェードアウト",
            "フェードインアウト"});
      this.ctlFadeSelectComboBox.Location = new System.Drawing.Point(672, 332);
      this.ctlFadeSelectComboBox.Name = "ctlFadeSelectComboBox";
      this.ctlFadeSelectComboBox.Size = new System.Drawing.Size(106, 20);
      this.ctlFadeSelectComboBox.TabIndex = 24;
      this.ctlFadeSelectComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlFadeSelectComboBox_SelectedIndexChanged);
      // 
      // ctlStopRangeSelectButton
      // 
      this.ctlStopRangeSelectButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlStopRangeSelectButton.Location = new System.Drawing.Point(416, 125);
      this.ctlStopRangeSelectButton.Name = "ctlStopRangeSelectButton";
      this.ctlStopRangeSelectButton.Size = new System.Drawing.Size(26, 20);
      this.ctlStopRangeSelectButton.TabIndex = 7;
      this.ctlStopRangeSelectButton.Text = ">|";
      this.ctlStopRangeSelectButton.UseVisualStyleBackColor = true;
      this.ctlStopRangeSelectButton.Click += new System.EventHandler(this.ctlStopRangeSelectButton_Click);
      // 
      // ctlStartRangeSelectButton
      // 
      this.ctlStartRangeSelectButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlStartRangeSelectButton.Location = new System.Drawing.Point(335, 125);
      this.ctlStartRangeSelectButton.Name = "ctlStartRangeSelectButton";
      this.ctlStartRangeSelectButton.Size = new System.Drawing.Size(26, 20);
      this.ctlStartRangeSelectButton.TabIndex = 5;
      this.ctlStartRangeSelectButton.Text = "|<";
      this.ctlStartRangeSelectButton.UseVisualStyleBackColor = true;
      this.ctlStartRangeSelectButton.Click += new System.EventHandler(this.ctlStartRangeSelectButton_Click);
      // 
      // ctlBackSkipPlayButton
      // 
      this.ctlBackSkipPlayButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlBackSkipPlayButton.Location = new System.Drawing.Point(306, 125);
      this.ctlBackSkipPlayButton.Name = "ctlBackSkipPlayButton";
      this.ctlBackSkipPlayButton.Size = new System.Drawing.Size(26, 20);
      this.ctlBackSkipPlayButton.TabIndex = 4;
      this.ctlBackSkipPlayButton.Text = "<<";
      this.ctlBackSkipPlayButton.UseVisualStyleBackColor = true;
      this.ctlBackSkipPlayButton.Click += new System.EventHandler(this.ctlBackSkipPlayButton_Click);
      // 
      // ctlForwardSkipPlayButton
      // 
      this.ctlForwardSkipPlayButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlForwardSkipPlayButton.Location = new System.Drawing.Point(445, 125);
      this.ctlForwardSkipPlayButton.Name = "ctlForwardSkipPlayButton";
      this.ctlForwardSkipPlayButton.Size = new System.Drawing.Size(26, 20);
      this.ctlForwardSkipPlayButton.TabIndex = 8;
      this.ctlForwardSkipPlayButton.Text = ">>";
      this.ctlForwardSkipPlayButton.UseVisualStyleBackColor = true;
      this.ctlForwardSkipPlayButton.Click += new System.EventHandler(this.ctlForwardSkipPlayButton_Click);
      // 
      // ctlStartTimeTextBox
      // 
      this.ctlStartTimeTextBox.Location = new System.Drawing.Point(330, 332);
      this.ctlStartTimeTextBox.Name = "ctlStartTimeTextBox";
      this.ctlStartTimeTextBox.Size = new System.Drawing.Size(64, 19);
      this.ctlStartTimeTextBox.TabIndex = 16;
      this.ctlStartTimeTextBox.Text = "00:00:00.00";
      this.ctlStartTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ctlStartTimeTextBox.Leave += new System.EventHandler(this.ctlStartTimeTextBox_Leave);
      // 
      // ctlStopTimeTextBox
      // 
      this.ctlStopTimeTextBox.Location = new System.Drawing.Point(503, 332);
      this.ctlStopTimeTextBox.Name = "ctlStopTimeTextBox";
      this.ctlStopTimeTextBox.Size = new System.Drawing.Size(64, 19);
      this.ctlStopTimeTextBox.TabIndex = 20;
      this.ctlStopTimeTextBox.Text = "00:00:00.00";
      this.ctlStopTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ctlStopTimeTextBox.Leave += new System.EventHandler(this.ctlStopTimeTextBox_Leave);
      // 
      // ctlPlayStopButton
      // 
      this.ctlPlayStopButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlPlayStopButton.Location = new System.Drawing.Point(477, 125);
      this.ctlPlayStopButton.Name = "ctlPlayStopButton";
      this.ctlPlayStopButton.Size = new System.Drawing.Size(68, 20);
      this.ctlPlayStopButton.TabIndex = 9;
      this.ctlPlayStopButton.Text = "再生停止";
      this.ctlPlayStopButton.UseVisualStyleBackColor = true;
      this.ctlPlayStopButton.Click += new System.EventHandler(this.ctlPlayStopButton_Click);
      // 
      // cptExtractFolderBrowserDialog
      // 
      this.cptExtractFolderBrowserDialog.Description = "音楽ファイルの保存先を指定してください。";
      // 
      // ctlNoiseFloorLabel
      // 
      this.ctlNoiseFloorLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlNoiseFloorLabel.AutoSize = true;
      this.ctlNoiseFloorLabel.Location = new System.Drawing.Point(113, 128);
      this.ctlNoiseFloorLabel.Name = "ctlNoiseFloorLabel";
      this.ctlNoiseFloorLabel.Size = new System.Drawing.Size(60, 12);
      this.ctlNoiseFloorLabel.TabIndex = 3;
      this.ctlNoiseFloorLabel.Text = "ノイズフロア:";
      // 
      // ctlDetailVolumeMap
      // 
      this.ctlDetailVolumeMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlDetailVolumeMap.BackColor = System.Drawing.SystemColors.Window;
      this.ctlDetailVolumeMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ctlDetailVolumeMap.Location = new System.Drawing.Point(12, 151);
      this.ctlDetailVolumeMap.Marker = 0;
      this.ctlDetailVolumeMap.Name = "ctlDetailVolumeMap";
      this.ctlDetailVolumeMap.Size = new System.Drawing.Size(765, 166);
      this.ctlDetailVolumeMap.TabIndex = 0;
      this.ctlDetailVolumeMap.TabStop = false;
      this.ctlDetailVolumeMap.DisplayIndex += new MusicExtractor.DisplayIndexEventHandler(this.ctlDetailVolumeMap_DisplayIndex);
      this.ctlDetailVolumeMap.AddIndex += new MusicExtractor.ClickIndexEventHandler(this.ctlDetailVolumeMap_AddIndex);
      this.ctlDetailVolumeMap.StopIndex += new MusicExtractor.ClickIndexEventHandler(this.ctlDetailVolumeMap_StopIndex);
      this.ctlDetailVolumeMap.PlayIndex += new MusicExtractor.ClickIndexEventHandler(this.ctlDetailVolumeMap_PlayIndex);
      this.ctlDetailVolumeMap.SeparateIndex += new MusicExtractor.ClickIndexEventHandler(this.ctlDetailVolumeMap_SeparateIndex);
      this.ctlDetailVolumeMap.StartIndex += new MusicExtractor.ClickIndexEventHandler(this.ctlDetailVolumeMap_StartIndex);
      // 
      // ctlGlobalVolumeMap
      // 
      this.ctlGlobalVolumeMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlGlobalVolumeMap.BackColor = System.Drawing.SystemColors.Window;
      this.ctlGlobalVolumeMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ctlGlobalVolumeMap.Location = new System.Drawing.Point(12, 52);
      this.ctlGlobalVolumeMap.Name = "ctlGlobalVolumeMap";
      this.ctlGlobalVolumeMap.Size = new System.Drawing.Size(766, 72);
      this.ctlGlobalVolumeMap.TabIndex = 7;
      this.ctlGlobalVolumeMap.TabStop = false;
      this.ctlGlobalVolumeMap.ClickIndex += new MusicExtractor.ClickIndexEventHandler(this.ctlGlobalVolumeMap_ClickIndex);
      this.ctlGlobalVolumeMap.ShiftIndex += new MusicExtractor.ClickIndexEventHandler(this.ctlGlobalVolumeMap_ShiftIndex);
      // 
      // ctlScrollButton
      // 
      this.ctlScrollButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.ctlScrollButton.Location = new System.Drawing.Point(548, 125);
      this.ctlScrollButton.Name = "ctlScrollButton";
      this.ctlScrollButton.Size = new System.Drawing.Size(68, 20);
      this.ctlScrollButton.TabIndex = 27;
      this.ctlScrollButton.Text = "| へ移動";
      this.ctlScrollButton.UseVisualStyleBackColor = true;
      this.ctlScrollButton.Click += new System.EventHandler(this.ctlScrollButton_Click);
      // 
      // fUEditorWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(792, 541);
      this.Controls.Add(this.ctlDetailVolumeMap);
      this.Controls.Add(this.ctlNoiseFloorLabel);
      this.Controls.Add(this.ctlScrollButton);
      this.Controls.Add(this.ctlPlayStopButton);
      this.Controls.Add(this.ctlStopTimeTextBox);
      this.Controls.Add(this.ctlStartTimeTextBox);
      this.Controls.Add(this.ctlForwardSkipPlayButton);
      this.Controls.Add(this.ctlBackSkipPlayButton);
      this.Controls.Add(this.ctlStopRangeSelectButton);
      this.Controls.Add(this.ctlStartRangeSelectButton);
      this.Controls.Add(this.ctlFadeSelectComboBox);
      this.Controls.Add(this.ctlVocalNameLabel);
      this.Controls.Add(this.ctlMusicTitleLabel);
      this.Controls.Add(this.ctlStopForwardMoveButton);
      this.Controls.Add(this.ctlStopBackMoveButton);
      this.Controls.Add(this.ctlStopPlayButton);
      this.Controls.Add(this.ctlStartForwardMoveButton);
      this.Controls.Add(this.ctlStartBackMoveButton);
      this.Controls.Add(this.ctlStartPlayButton);
      this.Controls.Add(this.ctlDictionaryComboBox);
      this.Controls.Add(this.ctlVocalNameTextBox);
      this.Controls.Add(this.ctlMusicTitleTextBox);
      this.Controls.Add(this.ctlGrobalVolumeLabel);
      this.Controls.Add(this.ctlStopTimeLabel);
      this.Controls.Add(this.ctlStartTimeLabel);
      this.Controls.Add(this.ctlGlobalVolumeMap);
      this.Controls.Add(this.cptEditorStatusStrip);
      this.Controls.Add(this.cptEditorToolStrip);
      this.Controls.Add(this.cptEditorMenuStrip);
      this.Controls.Add(this.ctlEditorSplitContainer);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "fUEditorWindow";
      this.Text = "ひるの歌謡曲-";
      this.Load += new System.EventHandler(this.fUEditorWindow_Load);
      this.ctlEditorSplitContainer.Panel1.ResumeLayout(false);
      this.ctlEditorSplitContainer.Panel1.PerformLayout();
      this.ctlEditorSplitContainer.Panel2.ResumeLayout(false);
      this.ctlEditorSplitContainer.Panel2.PerformLayout();
      this.ctlEditorSplitContainer.ResumeLayout(false);
      this.ctlExtractIndicatorPanel.ResumeLayout(false);
      this.cptExtractContextMenuStrip.ResumeLayout(false);
      this.ctlAdoptIndicatorPanel.ResumeLayout(false);
      this.cptAdoptContextMenuStrip.ResumeLayout(false);
      this.cptEditorStatusStrip.ResumeLayout(false);
      this.cptEditorStatusStrip.PerformLayout();
      this.cptEditorMenuStrip.ResumeLayout(false);
      this.cptEditorMenuStrip.PerformLayout();
      this.cptEditorToolStrip.ResumeLayout(false);
      this.cptEditorToolStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ctlDetailVolumeMap)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ctlGlobalVolumeMap)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private uCVolumeMap ctlDetailVolumeMap;
    private System.Windows.Forms.SplitContainer ctlEditorSplitContainer;
    private System.Windows.Forms.ListView ctlExtractListView;
    private System.Windows.Forms.ListView ctlAdoptListView;
    private System.Windows.Forms.ColumnHeader ctlExtractMusicTitleColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlExtractVocalNameColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlExtractStartTimeColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlExtractStopTimeColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlAdoptMusicTitleColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlAdoptVocalNameColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlAdoptStartTimeColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlAdoptStopTimeColumnHeader;
    private System.Windows.Forms.StatusStrip cptEditorStatusStrip;
    private System.Windows.Forms.MenuStrip cptEditorMenuStrip;
    private System.Windows.Forms.ToolStrip cptEditorToolStrip;
    private uCGlobalVolumeMap ctlGlobalVolumeMap;
    private System.Windows.Forms.Label ctlStartTimeLabel;
    private System.Windows.Forms.Label ctlStopTimeLabel;
    private System.Windows.Forms.Label ctlGrobalVolumeLabel;
    private System.Windows.Forms.TextBox ctlMusicTitleTextBox;
    private System.Windows.Forms.TextBox ctlVocalNameTextBox;
    private System.Windows.Forms.ComboBox ctlDictionaryComboBox;
    private System.Windows.Forms.Button ctlStartPlayButton;
    private System.Windows.Forms.Button ctlStartBackMoveButton;
    private System.Windows.Forms.Button ctlStartForwardMoveButton;
    private System.Windows.Forms.Button ctlStopPlayButton;
    private System.Windows.Forms.Button ctlStopForwardMoveButton;
    private System.Windows.Forms.Button ctlStopBackMoveButton;
    private System.Windows.Forms.Label ctlMusicTitleLabel;
    private System.Windows.Forms.Label ctlVocalNameLabel;
    private System.Windows.Forms.ComboBox ctlFadeSelectComboBox;
    private System.Windows.Forms.Button ctlCancelButton;
    private System.Windows.Forms.Button ctlAdoptButton;
    private System.Windows.Forms.Button ctlStopRangeSelectButton;
    private System.Windows.Forms.Button ctlStartRangeSelectButton;
    private System.Windows.Forms.Button ctlBackSkipPlayButton;
    private System.Windows.Forms.Button ctlForwardSkipPlayButton;
    private System.Windows.Forms.ColumnHeader ctlExtractSpanTimeColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlExtractFadeTypeColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlAdoptSpanTimeColumnHeader;
    private System.Windows.Forms.ColumnHeader ctlAdoptFadeTypeColumnHeader;
    private System.Windows.Forms.TextBox ctlStartTimeTextBox;
    private System.Windows.Forms.TextBox ctlStopTimeTextBox;
    private System.Windows.Forms.ToolStripStatusLabel ctlToolStripStatusLabel;
    private System.Windows.Forms.Button ctlPlayStopButton;
    private System.Windows.Forms.FolderBrowserDialog cptExtractFolderBrowserDialog;
    private System.Windows.Forms.Label ctlExtractListLabel;
    private System.Windows.Forms.Label ctlAdoptListLabel;
    private System.Windows.Forms.Label ctlNoiseFloorLabel;
    private System.Windows.Forms.ToolStripMenuItem ctlFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlCloseToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlFile1ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlListSaveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlListLoadToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlFile2ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlTextLoadToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlEditToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlClearToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlAllClearToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlEdit1ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlAddToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlRenumberToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlEdit2ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlExtractToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlEdit3ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlOptionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlPlayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlSyncToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlInputSyncToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlEdit4ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlAnalysisToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlPlayOneToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlStopToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlPlay1ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlPlayHeadToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlPlayTailToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlMusicSaveToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlFile3toolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlHelpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlDictionaryToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton ctlListSaveToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlListLoadToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlTextLoadToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlMusicSaveToolStripButton;
    private System.Windows.Forms.ToolStripSeparator ctlToolStripSeparator1;
    private System.Windows.Forms.ToolStripButton ctlClearToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlAllClearToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlAddToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlRenumberToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlExtractToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlAnalysisToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlSyncToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlInputSyncToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlDictionaryToolStripButton;
    private System.Windows.Forms.ToolStripButton ctlOptionToolStripButton;
    private System.Windows.Forms.ToolStripSeparator ctlToolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem ctlTextSaveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlAdoptToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlEdit5ToolStripSeparator;
    private System.Windows.Forms.ToolStripButton ctlTextSaveToolStripButton;
    private System.Windows.Forms.ToolStripSeparator ctlToolStripSeparator3;
    private System.Windows.Forms.ToolStripSeparator ctlToolStripSeparator4;
    private System.Windows.Forms.ToolStripSeparator ctlToolStripSeparator5;
    private System.Windows.Forms.ToolStripSeparator ctlToolStripSeparator6;
    private System.Windows.Forms.ToolStripSeparator ctlToolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem ctlCancelToolStripMenuItem;
    private System.Windows.Forms.OpenFileDialog cptOpenListFileDialog;
    private System.Windows.Forms.SaveFileDialog cptSaveListFileDialog;
    private System.Windows.Forms.ToolStripMenuItem ctlTitleExtractToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton ctlTitleExtractToolStripButton;
    private System.Windows.Forms.ContextMenuStrip cptExtractContextMenuStrip;
    private System.Windows.Forms.ContextMenuStrip cptAdoptContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem ctlExAdoptToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlExAddToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlExToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem ctlExDeleteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlAdAddToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator ctlAdToolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem ctlAdDeleteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlExPalyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlAdPlayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlOnlineHelpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlMailToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ctlListDownloadToolStripMenuItem;
    private System.Windows.Forms.Panel ctlExtractIndicatorPanel;
    private System.Windows.Forms.Panel ctlAdoptIndicatorPanel;
    private System.Windows.Forms.Button ctlScrollButton;
  }
}
