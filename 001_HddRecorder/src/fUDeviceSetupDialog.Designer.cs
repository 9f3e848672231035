namespace MusicExtractor
{
    partial class fUDeviceSetupDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fUDeviceSetupDialog));
            this.ctlCancelButton = new System.Windows.Forms.Button();
            this.ctlOKButton = new System.Windows.Forms.Button();
            this.ctlDeviceNameLabel = new System.Windows.Forms.Label();
            this.ctlRecordDeviceComboBox = new System.Windows.Forms.ComboBox();
            this.ctlCodecComboBox = new System.Windows.Forms.ComboBox();
            this.ctlCodecLabel = new System.Windows.Forms.Label();
            this.ctlQualityComboBox = new System.Windows.Forms.ComboBox();
            this.ctlSoundQualitySelectLabel = new System.Windows.Forms.Label();
            this.ctlInputPinGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlPinPanLabel = new System.Windows.Forms.Label();
            this.ctlPinBassLabel = new System.Windows.Forms.Label();
            this.ctlPinTrebleLabel = new System.Windows.Forms.Label();
            this.ctlPinVolumeLabel = new System.Windows.Forms.Label();
            this.ctlPinLoudnessCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlPinVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlPinTrebleTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlPinBassTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlPinMonoCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlInputPinComboBox = new System.Windows.Forms.ComboBox();
            this.ctlInputPinLabel = new System.Windows.Forms.Label();
            this.ctlPinPanTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlMainInputGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlMainPanLabel = new System.Windows.Forms.Label();
            this.ctlMainBassLabel = new System.Windows.Forms.Label();
            this.ctlMainTrebleLabel = new System.Windows.Forms.Label();
            this.ctlMainVolumeLabel = new System.Windows.Forms.Label();
            this.ctlMainLoudnessCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlMainVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlMainTrebleTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlMainBassTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlMainMonoCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlMainPanTrackBar = new System.Windows.Forms.TrackBar();
            this.ctlCodecQualityButton = new System.Windows.Forms.Button();
            this.ctlInputPinGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinTrebleTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinBassTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinPanTrackBar)).BeginInit();
            this.ctlMainInputGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainTrebleTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainBassTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainPanTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlCancelButton
            // 
            this.ctlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ctlCancelButton.Location = new System.Drawing.Point(413, 473);
            this.ctlCancelButton.Name = "ctlCancelButton";
            this.ctlCancelButton.Size = new System.Drawing.Size(75, 23);
            this.ctlCancelButton.TabIndex = 1;
            this.ctlCancelButton.Text = "キャンセル";
            this.ctlCancelButton.UseVisualStyleBackColor = true;
            this.ctlCancelButton.Click += new System.EventHandler(this.ctlCancelButton_Click);
            // 
            // ctlOKButton
            // 
            this.ctlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ctlOKButton.Location = new System.Drawing.Point(323, 473);
            this.ctlOKButton.Name = "ctlOKButton";
            this.ctlOKButton.Size = new System.Drawing.Size(75, 23);
            this.ctlOKButton.TabIndex = 0;
            this.ctlOKButton.Text = "OK";
            this.ctlOKButton.UseVisualStyleBackColor = true;
            this.ctlOKButton.Click += new System.EventHandler(this.ctlOKButton_Click);
            // 
            // ctlDeviceNameLabel
            // 
            this.ctlDeviceNameLabel.AutoSize = true;
            this.ctlDeviceNameLabel.Location = new System.Drawing.Point(38, 23);
            this.ctlDeviceNameLabel.Name = "ctlDeviceNameLabel";
            this.ctlDeviceNameLabel.Size = new System.Drawing.Size(67, 12);
            this.ctlDeviceNameLabel.TabIndex = 2;
            this.ctlDeviceNameLabel.Text = "入力デバイス";
            // 
            // ctlRecordDeviceComboBox
            // 
            this.ctlRecordDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlRecordDeviceComboBox.FormattingEnabled = true;
            this.ctlRecordDeviceComboBox.Location = new System.Drawing.Point(121, 20);
            this.ctlRecordDeviceComboBox.Name = "ctlRecordDeviceComboBox";
            this.ctlRecordDeviceComboBox.Size = new System.Drawing.Size(361, 20);
            this.ctlRecordDeviceComboBox.TabIndex = 3;
            this.ctlRecordDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlRecordDeviceComboBox_SelectedIndexChanged);
            // 
            // ctlCodecComboBox
            // 
            this.ctlCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlCodecComboBox.FormattingEnabled = true;
            this.ctlCodecComboBox.Location = new System.Drawing.Point(121, 89);
            this.ctlCodecComboBox.Name = "ctlCodecComboBox";
            this.ctlCodecComboBox.Size = new System.Drawing.Size(242, 20);
            this.ctlCodecComboBox.TabIndex = 7;
            this.ctlCodecComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlCodecComboBox_SelectedIndexChanged);
            // 
            // ctlCodecLabel
            // 
            this.ctlCodecLabel.AutoSize = true;
            this.ctlCodecLabel.Location = new System.Drawing.Point(38, 92);
            this.ctlCodecLabel.Name = "ctlCodecLabel";
            this.ctlCodecLabel.Size = new System.Drawing.Size(48, 12);
            this.ctlCodecLabel.TabIndex = 6;
            this.ctlCodecLabel.Text = "コーデック";
            // 
            // ctlQualityComboBox
            // 
            this.ctlQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlQualityComboBox.FormattingEnabled = true;
            this.ctlQualityComboBox.Location = new System.Drawing.Point(121, 55);
            this.ctlQualityComboBox.Name = "ctlQualityComboBox";
            this.ctlQualityComboBox.Size = new System.Drawing.Size(361, 20);
            this.ctlQualityComboBox.TabIndex = 5;
            this.ctlQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlQualityComboBox_SelectedIndexChanged);
            // 
            // ctlSoundQualitySelectLabel
            // 
            this.ctlSoundQualitySelectLabel.AutoSize = true;
            this.ctlSoundQualitySelectLabel.Location = new System.Drawing.Point(38, 58);
            this.ctlSoundQualitySelectLabel.Name = "ctlSoundQualitySelectLabel";
            this.ctlSoundQualitySelectLabel.Size = new System.Drawing.Size(53, 12);
            this.ctlSoundQualitySelectLabel.TabIndex = 4;
            this.ctlSoundQualitySelectLabel.Text = "録音音質";
            // 
            // ctlInputPinGroupBox
            // 
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinPanLabel);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinBassLabel);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinTrebleLabel);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinVolumeLabel);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinLoudnessCheckBox);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinVolumeTrackBar);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinTrebleTrackBar);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinBassTrackBar);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinMonoCheckBox);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlInputPinComboBox);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlInputPinLabel);
            this.ctlInputPinGroupBox.Controls.Add(this.ctlPinPanTrackBar);
            this.ctlInputPinGroupBox.Location = new System.Drawing.Point(274, 125);
            this.ctlInputPinGroupBox.Name = "ctlInputPinGroupBox";
            this.ctlInputPinGroupBox.Size = new System.Drawing.Size(226, 324);
            this.ctlInputPinGroupBox.TabIndex = 10;
            this.ctlInputPinGroupBox.TabStop = false;
            this.ctlInputPinGroupBox.Text = "入力";
            // 
            // ctlPinPanLabel
            // 
            this.ctlPinPanLabel.AutoSize = true;
            this.ctlPinPanLabel.Location = new System.Drawing.Point(28, 134);
            this.ctlPinPanLabel.Name = "ctlPinPanLabel";
            this.ctlPinPanLabel.Size = new System.Drawing.Size(41, 12);
            this.ctlPinPanLabel.TabIndex = 4;
            this.ctlPinPanLabel.Text = "バランス";
            // 
            // ctlPinBassLabel
            // 
            this.ctlPinBassLabel.AutoSize = true;
            this.ctlPinBassLabel.Location = new System.Drawing.Point(28, 232);
            this.ctlPinBassLabel.Name = "ctlPinBassLabel";
            this.ctlPinBassLabel.Size = new System.Drawing.Size(29, 12);
            this.ctlPinBassLabel.TabIndex = 8;
            this.ctlPinBassLabel.Text = "低音";
            // 
            // ctlPinTrebleLabel
            // 
            this.ctlPinTrebleLabel.AutoSize = true;
            this.ctlPinTrebleLabel.Location = new System.Drawing.Point(28, 183);
            this.ctlPinTrebleLabel.Name = "ctlPinTrebleLabel";
            this.ctlPinTrebleLabel.Size = new System.Drawing.Size(29, 12);
            this.ctlPinTrebleLabel.TabIndex = 6;
            this.ctlPinTrebleLabel.Text = "高音";
            // 
            // ctlPinVolumeLabel
            // 
            this.ctlPinVolumeLabel.AutoSize = true;
            this.ctlPinVolumeLabel.Location = new System.Drawing.Point(27, 82);
            this.ctlPinVolumeLabel.Name = "ctlPinVolumeLabel";
            this.ctlPinVolumeLabel.Size = new System.Drawing.Size(50, 12);
            this.ctlPinVolumeLabel.TabIndex = 2;
            this.ctlPinVolumeLabel.Text = "ボリューム";
            // 
            // ctlPinLoudnessCheckBox
            // 
            this.ctlPinLoudnessCheckBox.AutoSize = true;
            this.ctlPinLoudnessCheckBox.Location = new System.Drawing.Point(126, 284);
            this.ctlPinLoudnessCheckBox.Name = "ctlPinLoudnessCheckBox";
            this.ctlPinLoudnessCheckBox.Size = new System.Drawing.Size(69, 16);
            this.ctlPinLoudnessCheckBox.TabIndex = 11;
            this.ctlPinLoudnessCheckBox.Text = "ラウドネス";
            this.ctlPinLoudnessCheckBox.UseVisualStyleBackColor = true;
            this.ctlPinLoudnessCheckBox.CheckedChanged += new System.EventHandler(this.ctlPinLoudnessCheckBox_CheckedChanged);
            // 
            // ctlPinVolumeTrackBar
            // 
            this.ctlPinVolumeTrackBar.Location = new System.Drawing.Point(83, 72);
            this.ctlPinVolumeTrackBar.Maximum = 20;
            this.ctlPinVolumeTrackBar.Name = "ctlPinVolumeTrackBar";
            this.ctlPinVolumeTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlPinVolumeTrackBar.TabIndex = 3;
            this.ctlPinVolumeTrackBar.TickFrequency = 2;
            this.ctlPinVolumeTrackBar.Scroll += new System.EventHandler(this.ctlPinVolumeTrackBar_Scroll);
            // 
            // ctlPinTrebleTrackBar
            // 
            this.ctlPinTrebleTrackBar.LargeChange = 10;
            this.ctlPinTrebleTrackBar.Location = new System.Drawing.Point(83, 174);
            this.ctlPinTrebleTrackBar.Maximum = 0;
            this.ctlPinTrebleTrackBar.Minimum = -100;
            this.ctlPinTrebleTrackBar.Name = "ctlPinTrebleTrackBar";
            this.ctlPinTrebleTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlPinTrebleTrackBar.SmallChange = 5;
            this.ctlPinTrebleTrackBar.TabIndex = 7;
            this.ctlPinTrebleTrackBar.TickFrequency = 10;
            this.ctlPinTrebleTrackBar.Scroll += new System.EventHandler(this.ctlPinTrebleTrackBar_Scroll);
            // 
            // ctlPinBassTrackBar
            // 
            this.ctlPinBassTrackBar.LargeChange = 10;
            this.ctlPinBassTrackBar.Location = new System.Drawing.Point(83, 225);
            this.ctlPinBassTrackBar.Maximum = 0;
            this.ctlPinBassTrackBar.Minimum = -100;
            this.ctlPinBassTrackBar.Name = "ctlPinBassTrackBar";
            this.ctlPinBassTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlPinBassTrackBar.SmallChange = 5;
            this.ctlPinBassTrackBar.TabIndex = 9;
            this.ctlPinBassTrackBar.TickFrequency = 10;
            this.ctlPinBassTrackBar.Scroll += new System.EventHandler(this.ctlPinBassTrackBar_Scroll);
            // 
            // ctlPinMonoCheckBox
            // 
            this.ctlPinMonoCheckBox.AutoSize = true;
            this.ctlPinMonoCheckBox.Location = new System.Drawing.Point(30, 284);
            this.ctlPinMonoCheckBox.Name = "ctlPinMonoCheckBox";
            this.ctlPinMonoCheckBox.Size = new System.Drawing.Size(59, 16);
            this.ctlPinMonoCheckBox.TabIndex = 10;
            this.ctlPinMonoCheckBox.Text = "モノラル";
            this.ctlPinMonoCheckBox.UseVisualStyleBackColor = true;
            this.ctlPinMonoCheckBox.CheckedChanged += new System.EventHandler(this.ctlPinMonoCheckBox_CheckedChanged);
            // 
            // ctlInputPinComboBox
            // 
            this.ctlInputPinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlInputPinComboBox.FormattingEnabled = true;
            this.ctlInputPinComboBox.Location = new System.Drawing.Point(108, 33);
            this.ctlInputPinComboBox.Name = "ctlInputPinComboBox";
            this.ctlInputPinComboBox.Size = new System.Drawing.Size(87, 20);
            this.ctlInputPinComboBox.TabIndex = 1;
            this.ctlInputPinComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlInputPinComboBox_SelectedIndexChanged);
            // 
            // ctlInputPinLabel
            // 
            this.ctlInputPinLabel.AutoSize = true;
            this.ctlInputPinLabel.Location = new System.Drawing.Point(28, 36);
            this.ctlInputPinLabel.Name = "ctlInputPinLabel";
            this.ctlInputPinLabel.Size = new System.Drawing.Size(57, 12);
            this.ctlInputPinLabel.TabIndex = 0;
            this.ctlInputPinLabel.Text = "入力ポート";
            // 
            // ctlPinPanTrackBar
            // 
            this.ctlPinPanTrackBar.Location = new System.Drawing.Point(83, 123);
            this.ctlPinPanTrackBar.Minimum = -10;
            this.ctlPinPanTrackBar.Name = "ctlPinPanTrackBar";
            this.ctlPinPanTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlPinPanTrackBar.TabIndex = 5;
            this.ctlPinPanTrackBar.TickFrequency = 2;
            this.ctlPinPanTrackBar.Scroll += new System.EventHandler(this.ctlPinPanTrackBar_Scroll);
            // 
            // ctlMainInputGroupBox
            // 
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainPanLabel);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainBassLabel);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainTrebleLabel);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainVolumeLabel);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainLoudnessCheckBox);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainVolumeTrackBar);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainTrebleTrackBar);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainBassTrackBar);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainMonoCheckBox);
            this.ctlMainInputGroupBox.Controls.Add(this.ctlMainPanTrackBar);
            this.ctlMainInputGroupBox.Location = new System.Drawing.Point(27, 125);
            this.ctlMainInputGroupBox.Name = "ctlMainInputGroupBox";
            this.ctlMainInputGroupBox.Size = new System.Drawing.Size(226, 324);
            this.ctlMainInputGroupBox.TabIndex = 9;
            this.ctlMainInputGroupBox.TabStop = false;
            this.ctlMainInputGroupBox.Text = "全体";
            // 
            // ctlMainPanLabel
            // 
            this.ctlMainPanLabel.AutoSize = true;
            this.ctlMainPanLabel.Location = new System.Drawing.Point(25, 134);
            this.ctlMainPanLabel.Name = "ctlMainPanLabel";
            this.ctlMainPanLabel.Size = new System.Drawing.Size(41, 12);
            this.ctlMainPanLabel.TabIndex = 2;
            this.ctlMainPanLabel.Text = "バランス";
            // 
            // ctlMainBassLabel
            // 
            this.ctlMainBassLabel.AutoSize = true;
            this.ctlMainBassLabel.Location = new System.Drawing.Point(25, 232);
            this.ctlMainBassLabel.Name = "ctlMainBassLabel";
            this.ctlMainBassLabel.Size = new System.Drawing.Size(29, 12);
            this.ctlMainBassLabel.TabIndex = 6;
            this.ctlMainBassLabel.Text = "低音";
            // 
            // ctlMainTrebleLabel
            // 
            this.ctlMainTrebleLabel.AutoSize = true;
            this.ctlMainTrebleLabel.Location = new System.Drawing.Point(26, 183);
            this.ctlMainTrebleLabel.Name = "ctlMainTrebleLabel";
            this.ctlMainTrebleLabel.Size = new System.Drawing.Size(29, 12);
            this.ctlMainTrebleLabel.TabIndex = 4;
            this.ctlMainTrebleLabel.Text = "高音";
            // 
            // ctlMainVolumeLabel
            // 
            this.ctlMainVolumeLabel.AutoSize = true;
            this.ctlMainVolumeLabel.Location = new System.Drawing.Point(25, 82);
            this.ctlMainVolumeLabel.Name = "ctlMainVolumeLabel";
            this.ctlMainVolumeLabel.Size = new System.Drawing.Size(50, 12);
            this.ctlMainVolumeLabel.TabIndex = 0;
            this.ctlMainVolumeLabel.Text = "ボリューム";
            // 
            // ctlMainLoudnessCheckBox
            // 
            this.ctlMainLoudnessCheckBox.AutoSize = true;
            this.ctlMainLoudnessCheckBox.Location = new System.Drawing.Point(132, 284);
            this.ctlMainLoudnessCheckBox.Name = "ctlMainLoudnessCheckBox";
            this.ctlMainLoudnessCheckBox.Size = new System.Drawing.Size(69, 16);
            this.ctlMainLoudnessCheckBox.TabIndex = 9;
            this.ctlMainLoudnessCheckBox.Text = "ラウドネス";
            this.ctlMainLoudnessCheckBox.UseVisualStyleBackColor = true;
            this.ctlMainLoudnessCheckBox.CheckedChanged += new System.EventHandler(this.ctlMainLoudnessCheckBox_CheckedChanged);
            // 
            // ctlMainVolumeTrackBar
            // 
            this.ctlMainVolumeTrackBar.Location = new System.Drawing.Point(81, 72);
            this.ctlMainVolumeTrackBar.Maximum = 20;
            this.ctlMainVolumeTrackBar.Name = "ctlMainVolumeTrackBar";
            this.ctlMainVolumeTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlMainVolumeTrackBar.TabIndex = 1;
            this.ctlMainVolumeTrackBar.TickFrequency = 2;
            this.ctlMainVolumeTrackBar.Scroll += new System.EventHandler(this.ctlMainVolumeTrackBar_Scroll);
            // 
            // ctlMainTrebleTrackBar
            // 
            this.ctlMainTrebleTrackBar.LargeChange = 10;
            this.ctlMainTrebleTrackBar.Location = new System.Drawing.Point(81, 174);
            this.ctlMainTrebleTrackBar.Maximum = 0;
            this.ctlMainTrebleTrackBar.Minimum = -100;
            this.ctlMainTrebleTrackBar.Name = "ctlMainTrebleTrackBar";
            this.ctlMainTrebleTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlMainTrebleTrackBar.SmallChange = 5;
            this.ctlMainTrebleTrackBar.TabIndex = 5;
            this.ctlMainTrebleTrackBar.TickFrequency = 10;
            this.ctlMainTrebleTrackBar.Scroll += new System.EventHandler(this.ctlMainTrebleTrackBar_Scroll);
            // 
            // ctlMainBassTrackBar
            // 
            this.ctlMainBassTrackBar.LargeChange = 10;
            this.ctlMainBassTrackBar.Location = new System.Drawing.Point(81, 225);
            this.ctlMainBassTrackBar.Maximum = 0;
            this.ctlMainBassTrackBar.Minimum = -100;
            this.ctlMainBassTrackBar.Name = "ctlMainBassTrackBar";
            this.ctlMainBassTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlMainBassTrackBar.SmallChange = 5;
            this.ctlMainBassTrackBar.TabIndex = 7;
            this.ctlMainBassTrackBar.TickFrequency = 10;
            this.ctlMainBassTrackBar.Scroll += new System.EventHandler(this.ctlMainBassTrackBar_Scroll);
            // 
            // ctlMainMonoCheckBox
            // 
            this.ctlMainMonoCheckBox.AutoSize = true;
            this.ctlMainMonoCheckBox.Location = new System.Drawing.Point(27, 284);
            this.ctlMainMonoCheckBox.Name = "ctlMainMonoCheckBox";
            this.ctlMainMonoCheckBox.Size = new System.Drawing.Size(59, 16);
            this.ctlMainMonoCheckBox.TabIndex = 8;
            this.ctlMainMonoCheckBox.Text = "モノラル";
            this.ctlMainMonoCheckBox.UseVisualStyleBackColor = true;
            this.ctlMainMonoCheckBox.CheckedChanged += new System.EventHandler(this.ctlMainMonoCheckBox_CheckedChanged);
            // 
            // ctlMainPanTrackBar
            // 
            this.ctlMainPanTrackBar.Location = new System.Drawing.Point(81, 123);
            this.ctlMainPanTrackBar.Minimum = -10;
            this.ctlMainPanTrackBar.Name = "ctlMainPanTrackBar";
            this.ctlMainPanTrackBar.Size = new System.Drawing.Size(120, 45);
            this.ctlMainPanTrackBar.TabIndex = 3;
            this.ctlMainPanTrackBar.TickFrequency = 2;
            this.ctlMainPanTrackBar.Scroll += new System.EventHandler(this.ctlMainPanTrackBar_Scroll);
            // 
            // ctlCodecQualityButton
            // 
            this.ctlCodecQualityButton.Location = new System.Drawing.Point(396, 89);
            this.ctlCodecQualityButton.Name = "ctlCodecQualityButton";
            this.ctlCodecQualityButton.Size = new System.Drawing.Size(86, 23);
            this.ctlCodecQualityButton.TabIndex = 8;
            this.ctlCodecQualityButton.Text = "プロパティ";
            this.ctlCodecQualityButton.UseVisualStyleBackColor = true;
            this.ctlCodecQualityButton.Click += new System.EventHandler(this.ctlCodecQualityButton_Click);
            // 
            // fUDeviceSetupDialog
            // 
            this.AcceptButton = this.ctlOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ctlCancelButton;
            this.ClientSize = new System.Drawing.Size(528, 515);
            this.Controls.Add(this.ctlCodecQualityButton);
            this.Controls.Add(this.ctlMainInputGroupBox);
            this.Controls.Add(this.ctlInputPinGroupBox);
            this.Controls.Add(this.ctlQualityComboBox);
            this.Controls.Add(this.ctlSoundQualitySelectLabel);
            this.Controls.Add(this.ctlCodecLabel);
            this.Controls.Add(this.ctlCodecComboBox);
            this.Controls.Add(this.ctlRecordDeviceComboBox);
            this.Controls.Add(this.ctlDeviceNameLabel);
            this.Controls.Add(this.ctlCancelButton);
            this.Controls.Add(this.ctlOKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "fUDeviceSetupDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひるの歌謡曲-デバイス設定";
            this.ctlInputPinGroupBox.ResumeLayout(false);
            this.ctlInputPinGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinTrebleTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinBassTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPinPanTrackBar)).EndInit();
            this.ctlMainInputGroupBox.ResumeLayout(false);
            this.ctlMainInputGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainTrebleTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainBassTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlMainPanTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ctlCancelButton;
        private System.Windows.Forms.Button ctlOKButton;
        private System.Windows.Forms.Label ctlDeviceNameLabel;
        private System.Windows.Forms.ComboBox ctlRecordDeviceComboBox;
        private System.Windows.Forms.ComboBox ctlCodecComboBox;
        private System.Windows.Forms.Label ctlCodecLabel;
        private System.Windows.Forms.ComboBox ctlQualityComboBox;
        private System.Windows.Forms.Label ctlSoundQualitySelectLabel;
        private System.Windows.Forms.GroupBox ctlInputPinGroupBox;
        private System.Windows.Forms.TrackBar ctlPinPanTrackBar;
        private System.Windows.Forms.ComboBox ctlInputPinComboBox;
        private System.Windows.Forms.Label ctlInputPinLabel;
        private System.Windows.Forms.CheckBox ctlPinMonoCheckBox;
        private System.Windows.Forms.CheckBox ctlPinLoudnessCheckBox;
        private System.Windows.Forms.TrackBar ctlPinVolumeTrackBar;
        private System.Windows.Forms.TrackBar ctlPinTrebleTrackBar;
        private System.Windows.Forms.TrackBar ctlPinBassTrackBar;
        private System.Windows.Forms.Label ctlPinBassLabel;
        private System.Windows.Forms.Label ctlPinTrebleLabel;
        private System.Windows.Forms.Label ctlPinVolumeLabel;
        private System.Windows.Forms.Label ctlPinPanLabel;
        private System.Windows.Forms.GroupBox ctlMainInputGroupBox;
        private System.Windows.Forms.Label ctlMainPanLabel;
        private System.Windows.Forms.Label ctlMainBassLabel;
        private System.Windows.Forms.Label ctlMainTrebleLabel;
        private System.Windows.Forms.Label ctlMainVolumeLabel;
        private System.Windows.Forms.CheckBox ctlMainLoudnessCheckBox;
        private System.Windows.Forms.TrackBar ctlMainVolumeTrackBar;
        private System.Windows.Forms.TrackBar ctlMainTrebleTrackBar;
        private System.Windows.Forms.TrackBar ctlMainBassTrackBar;
        private System.Windows.Forms.CheckBox ctlMainMonoCheckBox;
        private System.Windows.Forms.TrackBar ctlMainPanTrackBar;
        private System.Windows.Forms.Button ctlCodecQualityButton;
    }
}
