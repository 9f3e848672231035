namespace MusicExtractor
{
	partial class fORecorderWindow
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.cptMenuStrip = new System.Windows.Forms.MenuStrip();
			this.ctlFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlAddHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlFile1ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.ctlExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlOptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlDeviceComboBox = new System.Windows.Forms.ComboBox();
			this.ctlLeftLevelMeter = new LevelMeterSample.uCLevelMeter();
			this.ctlRightLevelMeter = new LevelMeterSample.uCLevelMeter();
			this.ctlLevelMonitorCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlSoundMonitorCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlRecordButton = new System.Windows.Forms.Button();
			this.ctlStopButton = new System.Windows.Forms.Button();
			this.ctlDelayUpDown = new System.Windows.Forms.NumericUpDown();
			this.ctlDelayButton = new System.Windows.Forms.Button();
			this.ctlFolderLabel = new System.Windows.Forms.Label();
			this.ctlAvailableLabel = new System.Windows.Forms.Label();
			this.ctlHistoryListView = new System.Windows.Forms.ListView();
			this.ctlHistoryFileNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlHistoryStartColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlHistoryStopColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlHistoryDeviceColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlHistoryFolderColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlTimerListView = new System.Windows.Forms.ListView();
			this.ctlTimerOnColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlTimerFileNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlTimerDaysColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlTimerStartColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlTimerStopColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlTimerDeviceColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ctlTimerAddButton = new System.Windows.Forms.Button();
			this.ctlTimerEditButton = new System.Windows.Forms.Button();
			this.ctlTimerDeleteButton = new System.Windows.Forms.Button();
			this.cptOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.cptFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.cptMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlLeftLevelMeter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ctlRightLevelMeter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ctlDelayUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// cptMenuStrip
			// 
			this.cptMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.ctlFileToolStripMenuItem,
						this.ctlSettingToolStripMenuItem,
						this.ctlHelpToolStripMenuItem});
			this.cptMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.cptMenuStrip.Name = "cptMenuStrip";
			this.cptMenuStrip.Size = new System.Drawing.Size(792, 24);
			this.cptMenuStrip.TabIndex = 17;
			this.cptMenuStrip.Text = "cptMenuStrip";
			// 
			// ctlFileToolStripMenuItem
			// 
			this.ctlFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.ctlOpenToolStripMenuItem,
						this.ctlAddHistoryToolStripMenuItem,
						this.ctlFolderToolStripMenuItem,
						this.ctlFile1ToolStripSeparator,
						this.ctlExitToolStripMenuItem});
			this.ctlFileToolStripMenuItem.Name = "ctlFileToolStripMenuItem";
			this.ctlFileToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
			this.ctlFileToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// ctlOpenToolStripMenuItem
			// 
			this.ctlOpenToolStripMenuItem.Name = "ctlOpenToolStripMenuItem";
			this.ctlOpenToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ctlOpenToolStripMenuItem.Text = "編集ウインドウで開く(&O)...";
			this.ctlOpenToolStripMenuItem.Click += new System.EventHandler(this.ctlOpenToolStripMenuItem_Click);
			// 
			// ctlAddHistoryToolStripMenuItem
			// 
			this.ctlAddHistoryToolStripMenuItem.Name = "ctlAddHistoryToolStripMenuItem";
			this.ctlAddHistoryToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ctlAddHistoryToolStripMenuItem.Text = "最近の録音に追加(&A)...";
			this.ctlAddHistoryToolStripMenuItem.Click += new System.EventHandler(this.ctlAddHistoryToolStripMenuItem_Click);
			// 
			// ctlFolderToolStripMenuItem
			// 
			this.ctlFolderToolStripMenuItem.Name = "ctlFolderToolStripMenuItem";
			this.ctlFolderToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ctlFolderToolStripMenuItem.Text = "録音フォルダの選択(&R)...";
			this.ctlFolderToolStripMenuItem.Click += new System.EventHandler(this.ctlFolderToolStripMenuItem_Click);
			// 
			// ctlFile1ToolStripSeparator
			// 
			this.ctlFile1ToolStripSeparator.Name = "ctlFile1ToolStripSeparator";
			this.ctlFile1ToolStripSeparator.Size = new System.Drawing.Size(217, 6);
			// 
			// ctlExitToolStripMenuItem
			// 
			this.ctlExitToolStripMenuItem.Name = "ctlExitToolStripMenuItem";
			this.ctlExitToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ctlExitToolStripMenuItem.Text = "終了(&X)";
			this.ctlExitToolStripMenuItem.Click += new System.EventHandler(this.ctlExitToolStripMenuItem_Click);
			// 
			// ctlSettingToolStripMenuItem
			// 
			this.ctlSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.ctlDeviceToolStripMenuItem,
						this.ctlOptionToolStripMenuItem});
			this.ctlSettingToolStripMenuItem.Name = "ctlSettingToolStripMenuItem";
			this.ctlSettingToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
			this.ctlSettingToolStripMenuItem.Text = "設定(&S)";
			// 
			// ctlDeviceToolStripMenuItem
			// 
			this.ctlDeviceToolStripMenuItem.Name = "ctlDeviceToolStripMenuItem";
			this.ctlDeviceToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ctlDeviceToolStripMenuItem.Text = "デバイスの設定(&D)...";
			this.ctlDeviceToolStripMenuItem.Click += new System.EventHandler(this.ctlDeviceToolStripMenuItem_Click);
			// 
			// ctlOptionToolStripMenuItem
			// 
			this.ctlOptionToolStripMenuItem.Name = "ctlOptionToolStripMenuItem";
			this.ctlOptionToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ctlOptionToolStripMenuItem.Text = "オプション(&P)...";
			this.ctlOptionToolStripMenuItem.Click += new System.EventHandler(this.ctlOptionToolStripMenuItem_Click);
			// 
			// ctlHelpToolStripMenuItem
			// 
			this.ctlHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.ctlAboutToolStripMenuItem});
			this.ctlHelpToolStripMenuItem.Name = "ctlHelpToolStripMenuItem";
			this.ctlHelpToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
			this.ctlHelpToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// ctlAboutToolStripMenuItem
			// 
			this.ctlAboutToolStripMenuItem.Name = "ctlAboutToolStripMenuItem";
			this.ctlAboutToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.ctlAboutToolStripMenuItem.Text = "ひるの歌謡曲について(&A)...";
			this.ctlAboutToolStripMenuItem.Click += new System.EventHandler(this.ctlAboutToolStripMenuItem_Click);
			// 
			// ctlDeviceComboBox
			// 
			this.ctlDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlDeviceComboBox.FormattingEnabled = true;
			this.ctlDeviceComboBox.Location = new System.Drawing.Point(12, 34);
			this.ctlDeviceComboBox.Name = "ctlDeviceComboBox";
			this.ctlDeviceComboBox.Size = new System.Drawing.Size(330, 20);
			this.ctlDeviceComboBox.TabIndex = 1;
			this.ctlDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlDeviceComboBox_SelectedIndexChanged);
			// 
			// ctlLeftLevelMeter
			// 
			this.ctlLeftLevelMeter.Location = new System.Drawing.Point(12, 62);
			this.ctlLeftLevelMeter.Name = "ctlLeftLevelMeter";
			this.ctlLeftLevelMeter.Size = new System.Drawing.Size(160, 100);
			this.ctlLeftLevelMeter.TabIndex = 2;
			this.ctlLeftLevelMeter.TabStop = false;
			// 
			// ctlRightLevelMeter
			// 
			this.ctlRightLevelMeter.Location = new System.Drawing.Point(182, 62);
			this.ctlRightLevelMeter.Name = "ctlRightLevelMeter";
			this.ctlRightLevelMeter.Size = new System.Drawing.Size(160, 100);
			this.ctlRightLevelMeter.TabIndex = 3;
			this.ctlRightLevelMeter.TabStop = false;
			// 
			// ctlLevelMonitorCheckBox
			// 
			this.ctlLevelMonitorCheckBox.Location = new System.Drawing.Point(12, 168);
			this.ctlLevelMonitorCheckBox.Name = "ctlLevelMonitorCheckBox";
			this.ctlLevelMonitorCheckBox.Size = new System.Drawing.Size(120, 20);
			this.ctlLevelMonitorCheckBox.TabIndex = 4;
			this.ctlLevelMonitorCheckBox.Text = "レベルモニター";
			this.ctlLevelMonitorCheckBox.UseVisualStyleBackColor = true;
			this.ctlLevelMonitorCheckBox.CheckedChanged += new System.EventHandler(this.ctlMonitorCheckBox_CheckedChanged);
			// 
			// ctlSoundMonitorCheckBox
			// 
			this.ctlSoundMonitorCheckBox.Location = new System.Drawing.Point(182, 168);
			this.ctlSoundMonitorCheckBox.Name = "ctlSoundMonitorCheckBox";
			this.ctlSoundMonitorCheckBox.Size = new System.Drawing.Size(120, 20);
			this.ctlSoundMonitorCheckBox.TabIndex = 5;
			this.ctlSoundMonitorCheckBox.Text = "音声モニター";
			this.ctlSoundMonitorCheckBox.UseVisualStyleBackColor = true;
			this.ctlSoundMonitorCheckBox.CheckedChanged += new System.EventHandler(this.ctlMonitorCheckBox_CheckedChanged);
			// 
			// ctlRecordButton
			// 
			this.ctlRecordButton.Location = new System.Drawing.Point(360, 34);
			this.ctlRecordButton.Name = "ctlRecordButton";
			this.ctlRecordButton.Size = new System.Drawing.Size(90, 28);
			this.ctlRecordButton.TabIndex = 6;
			this.ctlRecordButton.Text = "録音";
			this.ctlRecordButton.UseVisualStyleBackColor = true;
			this.ctlRecordButton.Click += new System.EventHandler(this.ctlRecordButton_Click);
			// 
			// ctlStopButton
			// 
			this.ctlStopButton.Location = new System.Drawing.Point(460, 34);
			this.ctlStopButton.Name = "ctlStopButton";
			this.ctlStopButton.Size = new System.Drawing.Size(90, 28);
			this.ctlStopButton.TabIndex = 7;
			this.ctlStopButton.Text = "停止";
			this.ctlStopButton.UseVisualStyleBackColor = true;
			this.ctlStopButton.Click += new System.EventHandler(this.ctlStopButton_Click);
			// 
			// ctlDelayUpDown
			// 
			this.ctlDelayUpDown.Location = new System.Drawing.Point(360, 72);
			this.ctlDelayUpDown.Maximum = new decimal(new int[] {
			1440,
			0,
			0,
			0});
			this.ctlDelayUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.ctlDelayUpDown.Name = "ctlDelayUpDown";
			this.ctlDelayUpDown.Size = new System.Drawing.Size(90, 20);
			this.ctlDelayUpDown.TabIndex = 8;
			this.ctlDelayUpDown.Value = new decimal(new int[] {
			60,
			0,
			0,
			0});
			// 
			// ctlDelayButton
			// 
			this.ctlDelayButton.Location = new System.Drawing.Point(460, 70);
			this.ctlDelayButton.Name = "ctlDelayButton";
			this.ctlDelayButton.Size = new System.Drawing.Size(130, 24);
			this.ctlDelayButton.TabIndex = 9;
			this.ctlDelayButton.Text = "録音時間(分)の変更";
			this.ctlDelayButton.UseVisualStyleBackColor = true;
			this.ctlDelayButton.Click += new System.EventHandler(this.ctlDelayButton_Click);
			// 
			// ctlFolderLabel
			// 
			this.ctlFolderLabel.AutoEllipsis = true;
			this.ctlFolderLabel.Location = new System.Drawing.Point(360, 110);
			this.ctlFolderLabel.Name = "ctlFolderLabel";
			this.ctlFolderLabel.Size = new System.Drawing.Size(420, 20);
			this.ctlFolderLabel.TabIndex = 10;
			this.ctlFolderLabel.Text = "録音フォルダ";
			// 
			// ctlAvailableLabel
			// 
			this.ctlAvailableLabel.Location = new System.Drawing.Point(360, 134);
			this.ctlAvailableLabel.Name = "ctlAvailableLabel";
			this.ctlAvailableLabel.Size = new System.Drawing.Size(420, 20);
			this.ctlAvailableLabel.TabIndex = 11;
			this.ctlAvailableLabel.Text = "録音できる時間の目安";
			// 
			// ctlHistoryListView
			// 
			this.ctlHistoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.ctlHistoryFileNameColumnHeader,
						this.ctlHistoryStartColumnHeader,
						this.ctlHistoryStopColumnHeader,
						this.ctlHistoryDeviceColumnHeader,
						this.ctlHistoryFolderColumnHeader});
			this.ctlHistoryListView.FullRowSelect = true;
			this.ctlHistoryListView.HideSelection = false;
			this.ctlHistoryListView.Location = new System.Drawing.Point(12, 196);
			this.ctlHistoryListView.Name = "ctlHistoryListView";
			this.ctlHistoryListView.Size = new System.Drawing.Size(768, 150);
			this.ctlHistoryListView.TabIndex = 12;
			this.ctlHistoryListView.UseCompatibleStateImageBehavior = false;
			this.ctlHistoryListView.View = System.Windows.Forms.View.Details;
			this.ctlHistoryListView.DoubleClick += new System.EventHandler(this.ctlHistoryListView_DoubleClick);
			// 
			// ctlHistoryFileNameColumnHeader
			// 
			this.ctlHistoryFileNameColumnHeader.Text = "最近の録音";
			this.ctlHistoryFileNameColumnHeader.Width = 220;
			// 
			// ctlHistoryStartColumnHeader
			// 
			this.ctlHistoryStartColumnHeader.Text = "開始";
			this.ctlHistoryStartColumnHeader.Width = 140;
			// 
			// ctlHistoryStopColumnHeader
			// 
			this.ctlHistoryStopColumnHeader.Text = "終了";
			this.ctlHistoryStopColumnHeader.Width = 140;
			// 
			// ctlHistoryDeviceColumnHeader
			// 
			this.ctlHistoryDeviceColumnHeader.Text = "デバイス";
			this.ctlHistoryDeviceColumnHeader.Width = 120;
			// 
			// ctlHistoryFolderColumnHeader
			// 
			this.ctlHistoryFolderColumnHeader.Text = "フォルダ";
			this.ctlHistoryFolderColumnHeader.Width = 140;
			// 
			// ctlTimerListView
			// 
			this.ctlTimerListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.ctlTimerOnColumnHeader,
						this.ctlTimerFileNameColumnHeader,
						this.ctlTimerDaysColumnHeader,
						this.ctlTimerStartColumnHeader,
						this.ctlTimerStopColumnHeader,
						this.ctlTimerDeviceColumnHeader});
			this.ctlTimerListView.FullRowSelect = true;
			this.ctlTimerListView.HideSelection = false;
			this.ctlTimerListView.Location = new System.Drawing.Point(12, 356);
			this.ctlTimerListView.Name = "ctlTimerListView";
			this.ctlTimerListView.Size = new System.Drawing.Size(680, 130);
			this.ctlTimerListView.TabIndex = 13;
			this.ctlTimerListView.UseCompatibleStateImageBehavior = false;
			this.ctlTimerListView.View = System.Windows.Forms.View.Details;
			this.ctlTimerListView.DoubleClick += new System.EventHandler(this.ctlTimerEditButton_Click);
			// 
			// ctlTimerOnColumnHeader
			// 
			this.ctlTimerOnColumnHeader.Text = "予約";
			this.ctlTimerOnColumnHeader.Width = 40;
			// 
			// ctlTimerFileNameColumnHeader
			// 
			this.ctlTimerFileNameColumnHeader.Text = "ファイル名";
			this.ctlTimerFileNameColumnHeader.Width = 200;
			// 
			// ctlTimerDaysColumnHeader
			// 
			this.ctlTimerDaysColumnHeader.Text = "日付・曜日";
			this.ctlTimerDaysColumnHeader.Width = 120;
			// 
			// ctlTimerStartColumnHeader
			// 
			this.ctlTimerStartColumnHeader.Text = "開始";
			this.ctlTimerStartColumnHeader.Width = 70;
			// 
			// ctlTimerStopColumnHeader
			// 
			this.ctlTimerStopColumnHeader.Text = "終了";
			this.ctlTimerStopColumnHeader.Width = 70;
			// 
			// ctlTimerDeviceColumnHeader
			// 
			this.ctlTimerDeviceColumnHeader.Text = "デバイス";
			this.ctlTimerDeviceColumnHeader.Width = 160;
			// 
			// ctlTimerAddButton
			// 
			this.ctlTimerAddButton.Location = new System.Drawing.Point(700, 356);
			this.ctlTimerAddButton.Name = "ctlTimerAddButton";
			this.ctlTimerAddButton.Size = new System.Drawing.Size(80, 24);
			this.ctlTimerAddButton.TabIndex = 14;
			this.ctlTimerAddButton.Text = "追加...";
			this.ctlTimerAddButton.UseVisualStyleBackColor = true;
			this.ctlTimerAddButton.Click += new System.EventHandler(this.ctlTimerAddButton_Click);
			// 
			// ctlTimerEditButton
			// 
			this.ctlTimerEditButton.Location = new System.Drawing.Point(700, 386);
			this.ctlTimerEditButton.Name = "ctlTimerEditButton";
			this.ctlTimerEditButton.Size = new System.Drawing.Size(80, 24);
			this.ctlTimerEditButton.TabIndex = 15;
			this.ctlTimerEditButton.Text = "編集...";
			this.ctlTimerEditButton.UseVisualStyleBackColor = true;
			this.ctlTimerEditButton.Click += new System.EventHandler(this.ctlTimerEditButton_Click);
			// 
			// ctlTimerDeleteButton
			// 
			this.ctlTimerDeleteButton.Location = new System.Drawing.Point(700, 416);
			this.ctlTimerDeleteButton.Name = "ctlTimerDeleteButton";
			this.ctlTimerDeleteButton.Size = new System.Drawing.Size(80, 24);
			this.ctlTimerDeleteButton.TabIndex = 16;
			this.ctlTimerDeleteButton.Text = "削除";
			this.ctlTimerDeleteButton.UseVisualStyleBackColor = true;
			this.ctlTimerDeleteButton.Click += new System.EventHandler(this.ctlTimerDeleteButton_Click);
			// 
			// cptOpenFileDialog
			// 
			this.cptOpenFileDialog.Filter = "録音ファイル (*.avi;*.wav)|*.avi;*.wav|すべてのファイル (*.*)|*.*";
			// 
			// fORecorderWindow
			// 
			this.ClientSize = new System.Drawing.Size(792, 498);
			this.Controls.Add(this.ctlDeviceComboBox);
			this.Controls.Add(this.ctlLeftLevelMeter);
			this.Controls.Add(this.ctlRightLevelMeter);
			this.Controls.Add(this.ctlLevelMonitorCheckBox);
			this.Controls.Add(this.ctlSoundMonitorCheckBox);
			this.Controls.Add(this.ctlRecordButton);
			this.Controls.Add(this.ctlStopButton);
			this.Controls.Add(this.ctlDelayUpDown);
			this.Controls.Add(this.ctlDelayButton);
			this.Controls.Add(this.ctlFolderLabel);
			this.Controls.Add(this.ctlAvailableLabel);
			this.Controls.Add(this.ctlHistoryListView);
			this.Controls.Add(this.ctlTimerListView);
			this.Controls.Add(this.ctlTimerAddButton);
			this.Controls.Add(this.ctlTimerEditButton);
			this.Controls.Add(this.ctlTimerDeleteButton);
			this.Controls.Add(this.cptMenuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.cptMenuStrip;
			this.MaximizeBox = false;
			this.Name = "fORecorderWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ひるの歌謡曲";
			this.cptMenuStrip.ResumeLayout(false);
			this.cptMenuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlLeftLevelMeter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ctlRightLevelMeter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ctlDelayUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip cptMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem ctlFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlOpenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlAddHistoryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator ctlFile1ToolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem ctlExitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlOptionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ctlAboutToolStripMenuItem;
		private System.Windows.Forms.ComboBox ctlDeviceComboBox;
		private LevelMeterSample.uCLevelMeter ctlLeftLevelMeter;
		private LevelMeterSample.uCLevelMeter ctlRightLevelMeter;
		private System.Windows.Forms.CheckBox ctlLevelMonitorCheckBox;
		private System.Windows.Forms.CheckBox ctlSoundMonitorCheckBox;
		private System.Windows.Forms.Button ctlRecordButton;
		private System.Windows.Forms.Button ctlStopButton;
		private System.Windows.Forms.NumericUpDown ctlDelayUpDown;
		private System.Windows.Forms.Button ctlDelayButton;
		private System.Windows.Forms.Label ctlFolderLabel;
		private System.Windows.Forms.Label ctlAvailableLabel;
		private System.Windows.Forms.ListView ctlHistoryListView;
		private System.Windows.Forms.ColumnHeader ctlHistoryFileNameColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlHistoryStartColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlHistoryStopColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlHistoryDeviceColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlHistoryFolderColumnHeader;
		private System.Windows.Forms.ListView ctlTimerListView;
		private System.Windows.Forms.ColumnHeader ctlTimerOnColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlTimerFileNameColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlTimerDaysColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlTimerStartColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlTimerStopColumnHeader;
		private System.Windows.Forms.ColumnHeader ctlTimerDeviceColumnHeader;
		private System.Windows.Forms.Button ctlTimerAddButton;
		private System.Windows.Forms.Button ctlTimerEditButton;
		private System.Windows.Forms.Button ctlTimerDeleteButton;
		private System.Windows.Forms.OpenFileDialog cptOpenFileDialog;
		private System.Windows.Forms.FolderBrowserDialog cptFolderBrowserDialog;
	}
}
