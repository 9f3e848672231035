using System;
using System.Windows.Forms;
using DirectShowLib;
using System.Collections.Generic;

namespace MusicExtractor
{
    public partial class fUEditOptionDialog : Form
    {
        #region コントロールの宣言

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label ctlExtractSpanTimeLabel;
        private System.Windows.Forms.Label ctlPlayHeadLabel;
        public System.Windows.Forms.TextBox ctlPlayTimeTextBox;
        private System.Windows.Forms.Label ctlExtractSpanUnitLabel;
        private System.Windows.Forms.Label ctlPlayHeadUnitLabel;
        public System.Windows.Forms.CheckBox ctlAutoPlayCheckBox;
        private System.Windows.Forms.Button ctlOKButton;
        private System.Windows.Forms.Button ctlCancelButton;
        public System.Windows.Forms.CheckBox ctlIgnoreOverlapCheckBox;
        public System.Windows.Forms.CheckBox ctlCombineOverlapCheckBox;
        public System.Windows.Forms.TextBox ctlExtractSpanTimeTextBox;
        public System.Windows.Forms.CheckBox ctlNormalizeCheckBox;
        private System.Windows.Forms.Label ctlExtractLevelLabel;
        public System.Windows.Forms.TextBox ctlExtractThresholdTextBox;
        private System.Windows.Forms.Label ctlExtractLevelUnitLabel;
        private System.Windows.Forms.Label ctlFadeInUintLabel;
        public System.Windows.Forms.TextBox ctlFadeInTextBox;
        private System.Windows.Forms.Label ctlFadeInLabel;
        private System.Windows.Forms.GroupBox ctlEditGroupBox;
        private System.Windows.Forms.GroupBox ctlFormatGroupBox;
        private System.Windows.Forms.GroupBox ctlFadeGroupBox;
        private System.Windows.Forms.GroupBox ctlNormalizeGroupBox;
        public System.Windows.Forms.CheckBox ctlEachNormalizeCheckBox;
        private System.Windows.Forms.Label ctlFadeOutLabel;
        public System.Windows.Forms.TextBox ctlFadeOutTextBox;
        private System.Windows.Forms.Label ctlFadeOutUnitLabel;
        private System.Windows.Forms.GroupBox ctlExtractGroupBox;
        private System.Windows.Forms.GroupBox ctlTimerGroupBox;
        private System.Windows.Forms.OpenFileDialog cptOpenFileDialog;
        public System.Windows.Forms.ComboBox ctlCodecComboBox;
        private System.Windows.Forms.Label ctlCodecLabel;
        private System.Windows.Forms.Button ctlCodecQualityButton;
        private System.Windows.Forms.Label ctlShutdownLabel;
        public System.Windows.Forms.ComboBox ctlShutdownComboBox;

        #endregion

        /* ============================================================================= */
        // 使用中のリソースの解放
        /* ============================================================================= */
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コントロールの初期化

        /* ============================================================================= */
        // コントロールの初期化
        /* ============================================================================= */
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fUEditOptionDialog));
            this.ctlExtractSpanTimeLabel = new System.Windows.Forms.Label();
            this.ctlPlayHeadLabel = new System.Windows.Forms.Label();
            this.ctlAutoPlayCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlIgnoreOverlapCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlCombineOverlapCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlExtractSpanTimeTextBox = new System.Windows.Forms.TextBox();
            this.ctlPlayTimeTextBox = new System.Windows.Forms.TextBox();
            this.ctlExtractSpanUnitLabel = new System.Windows.Forms.Label();
            this.ctlPlayHeadUnitLabel = new System.Windows.Forms.Label();
            this.ctlOKButton = new System.Windows.Forms.Button();
            this.ctlCancelButton = new System.Windows.Forms.Button();
            this.ctlNormalizeCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlExtractLevelLabel = new System.Windows.Forms.Label();
            this.ctlExtractThresholdTextBox = new System.Windows.Forms.TextBox();
            this.ctlExtractLevelUnitLabel = new System.Windows.Forms.Label();
            this.ctlFadeInUintLabel = new System.Windows.Forms.Label();
            this.ctlFadeInTextBox = new System.Windows.Forms.TextBox();
            this.ctlFadeInLabel = new System.Windows.Forms.Label();
            this.ctlEditGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlCodecQualityButton = new System.Windows.Forms.Button();
            this.ctlCodecComboBox = new System.Windows.Forms.ComboBox();
            this.ctlCodecLabel = new System.Windows.Forms.Label();
            this.ctlFadeGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlFadeOutTextBox = new System.Windows.Forms.TextBox();
            this.ctlFadeOutLabel = new System.Windows.Forms.Label();
            this.ctlFadeOutUnitLabel = new System.Windows.Forms.Label();
            this.ctlNormalizeGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlEachNormalizeCheckBox = new System.Windows.Forms.CheckBox();
            this.ctlExtractGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlTimerGroupBox = new System.Windows.Forms.GroupBox();
            this.ctlShutdownLabel = new System.Windows.Forms.Label();
            this.ctlShutdownComboBox = new System.Windows.Forms.ComboBox();
            this.cptOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ctlEditGroupBox.SuspendLayout();
            this.ctlFormatGroupBox.SuspendLayout();
            this.ctlFadeGroupBox.SuspendLayout();
            this.ctlNormalizeGroupBox.SuspendLayout();
            this.ctlExtractGroupBox.SuspendLayout();
            this.ctlTimerGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlExtractSpanTimeLabel
            // 
            this.ctlExtractSpanTimeLabel.AutoSize = true;
            this.ctlExtractSpanTimeLabel.Location = new System.Drawing.Point(33, 33);
            this.ctlExtractSpanTimeLabel.Name = "ctlExtractSpanTimeLabel";
            this.ctlExtractSpanTimeLabel.Size = new System.Drawing.Size(89, 12);
            this.ctlExtractSpanTimeLabel.TabIndex = 0;
            this.ctlExtractSpanTimeLabel.Text = "楽曲抽出幅時間";
            // 
            // ctlPlayHeadLabel
            // 
            this.ctlPlayHeadLabel.AutoSize = true;
            this.ctlPlayHeadLabel.Location = new System.Drawing.Point(34, 36);
            this.ctlPlayHeadLabel.Name = "ctlPlayHeadLabel";
            this.ctlPlayHeadLabel.Size = new System.Drawing.Size(53, 12);
            this.ctlPlayHeadLabel.TabIndex = 0;
            this.ctlPlayHeadLabel.Text = "再生時間";
            // 
            // ctlAutoPlayCheckBox
            // 
            this.ctlAutoPlayCheckBox.AutoSize = true;
            this.ctlAutoPlayCheckBox.Location = new System.Drawing.Point(36, 66);
            this.ctlAutoPlayCheckBox.Name = "ctlAutoPlayCheckBox";
            this.ctlAutoPlayCheckBox.Size = new System.Drawing.Size(72, 16);
            this.ctlAutoPlayCheckBox.TabIndex = 3;
            this.ctlAutoPlayCheckBox.Text = "自動再生";
            this.ctlAutoPlayCheckBox.UseVisualStyleBackColor = true;
            // 
            // ctlIgnoreOverlapCheckBox
            // 
            this.ctlIgnoreOverlapCheckBox.AutoSize = true;
            this.ctlIgnoreOverlapCheckBox.Location = new System.Drawing.Point(35, 97);
            this.ctlIgnoreOverlapCheckBox.Name = "ctlIgnoreOverlapCheckBox";
            this.ctlIgnoreOverlapCheckBox.Size = new System.Drawing.Size(124, 16);
            this.ctlIgnoreOverlapCheckBox.TabIndex = 6;
            this.ctlIgnoreOverlapCheckBox.Text = "重複部分を無視する";
            this.ctlIgnoreOverlapCheckBox.UseVisualStyleBackColor = true;
            // 
            // ctlCombineOverlapCheckBox
            // 
            this.ctlCombineOverlapCheckBox.AutoSize = true;
            this.ctlCombineOverlapCheckBox.Location = new System.Drawing.Point(36, 97);
            this.ctlCombineOverlapCheckBox.Name = "ctlCombineOverlapCheckBox";
            this.ctlCombineOverlapCheckBox.Size = new System.Drawing.Size(149, 16);
            this.ctlCombineOverlapCheckBox.TabIndex = 4;
            this.ctlCombineOverlapCheckBox.Text = "重複部分の結合確認する";
            this.ctlCombineOverlapCheckBox.UseVisualStyleBackColor = true;
            // 
            // ctlExtractSpanTimeTextBox
            // 
            this.ctlExtractSpanTimeTextBox.Location = new System.Drawing.Point(139, 30);
            this.ctlExtractSpanTimeTextBox.Name = "ctlExtractSpanTimeTextBox";
            this.ctlExtractSpanTimeTextBox.Size = new System.Drawing.Size(61, 19);
            this.ctlExtractSpanTimeTextBox.TabIndex = 1;
            this.ctlExtractSpanTimeTextBox.Text = "30";
            this.ctlExtractSpanTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctlPlayTimeTextBox
            // 
            this.ctlPlayTimeTextBox.Location = new System.Drawing.Point(139, 33);
            this.ctlPlayTimeTextBox.Name = "ctlPlayTimeTextBox";
            this.ctlPlayTimeTextBox.Size = new System.Drawing.Size(61, 19);
            this.ctlPlayTimeTextBox.TabIndex = 1;
            this.ctlPlayTimeTextBox.Text = "5";
            this.ctlPlayTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctlExtractSpanUnitLabel
            // 
            this.ctlExtractSpanUnitLabel.AutoSize = true;
            this.ctlExtractSpanUnitLabel.Location = new System.Drawing.Point(208, 33);
            this.ctlExtractSpanUnitLabel.Name = "ctlExtractSpanUnitLabel";
            this.ctlExtractSpanUnitLabel.Size = new System.Drawing.Size(17, 12);
            this.ctlExtractSpanUnitLabel.TabIndex = 2;
            this.ctlExtractSpanUnitLabel.Text = "秒";
            // 
            // ctlPlayHeadUnitLabel
            // 
            this.ctlPlayHeadUnitLabel.AutoSize = true;
            this.ctlPlayHeadUnitLabel.Location = new System.Drawing.Point(206, 37);
            this.ctlPlayHeadUnitLabel.Name = "ctlPlayHeadUnitLabel";
            this.ctlPlayHeadUnitLabel.Size = new System.Drawing.Size(17, 12);
            this.ctlPlayHeadUnitLabel.TabIndex = 2;
            this.ctlPlayHeadUnitLabel.Text = "秒";
            // 
            // ctlOKButton
            // 
            this.ctlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ctlOKButton.Location = new System.Drawing.Point(369, 431);
            this.ctlOKButton.Name = "ctlOKButton";
            this.ctlOKButton.Size = new System.Drawing.Size(75, 23);
            this.ctlOKButton.TabIndex = 0;
            this.ctlOKButton.Text = "OK";
            this.ctlOKButton.UseVisualStyleBackColor = true;
            this.ctlOKButton.Click += new System.EventHandler(this.ctlOKButton_Click);
            // 
            // ctlCancelButton
            // 
            this.ctlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ctlCancelButton.Location = new System.Drawing.Point(471, 431);
            this.ctlCancelButton.Name = "ctlCancelButton";
            this.ctlCancelButton.Size = new System.Drawing.Size(75, 23);
            this.ctlCancelButton.TabIndex = 1;
            this.ctlCancelButton.Text = "キャンセル";
            this.ctlCancelButton.UseVisualStyleBackColor = true;
            this.ctlCancelButton.Click += new System.EventHandler(this.ctlCancelButton_Click);
            // 
            // ctlNormalizeCheckBox
            // 
            this.ctlNormalizeCheckBox.AutoSize = true;
            this.ctlNormalizeCheckBox.Location = new System.Drawing.Point(32, 35);
            this.ctlNormalizeCheckBox.Name = "ctlNormalizeCheckBox";
            this.ctlNormalizeCheckBox.Size = new System.Drawing.Size(97, 16);
            this.ctlNormalizeCheckBox.TabIndex = 0;
            this.ctlNormalizeCheckBox.Text = "ノーマライズする";
            this.ctlNormalizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // ctlExtractLevelLabel
            // 
            this.ctlExtractLevelLabel.AutoSize = true;
            this.ctlExtractLevelLabel.Location = new System.Drawing.Point(35, 66);
            this.ctlExtractLevelLabel.Name = "ctlExtractLevelLabel";
            this.ctlExtractLevelLabel.Size = new System.Drawing.Size(58, 12);
            this.ctlExtractLevelLabel.TabIndex = 3;
            this.ctlExtractLevelLabel.Text = "ノイズフロア\r\n";
            // 
            // ctlExtractThresholdTextBox
            // 
            this.ctlExtractThresholdTextBox.Location = new System.Drawing.Point(139, 63);
            this.ctlExtractThresholdTextBox.Name = "ctlExtractThresholdTextBox";
            this.ctlExtractThresholdTextBox.Size = new System.Drawing.Size(61, 19);
            this.ctlExtractThresholdTextBox.TabIndex = 4;
            this.ctlExtractThresholdTextBox.Text = "-45";
            this.ctlExtractThresholdTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctlExtractLevelUnitLabel
            // 
            this.ctlExtractLevelUnitLabel.AutoSize = true;
            this.ctlExtractLevelUnitLabel.Location = new System.Drawing.Point(206, 66);
            this.ctlExtractLevelUnitLabel.Name = "ctlExtractLevelUnitLabel";
            this.ctlExtractLevelUnitLabel.Size = new System.Drawing.Size(19, 12);
            this.ctlExtractLevelUnitLabel.TabIndex = 5;
            this.ctlExtractLevelUnitLabel.Text = "dB";
            // 
            // ctlFadeInUintLabel
            // 
            this.ctlFadeInUintLabel.AutoSize = true;
            this.ctlFadeInUintLabel.Location = new System.Drawing.Point(211, 36);
            this.ctlFadeInUintLabel.Name = "ctlFadeInUintLabel";
            this.ctlFadeInUintLabel.Size = new System.Drawing.Size(17, 12);
            this.ctlFadeInUintLabel.TabIndex = 2;
            this.ctlFadeInUintLabel.Text = "秒";
            // 
            // ctlFadeInTextBox
            // 
            this.ctlFadeInTextBox.Location = new System.Drawing.Point(144, 33);
            this.ctlFadeInTextBox.Name = "ctlFadeInTextBox";
            this.ctlFadeInTextBox.Size = new System.Drawing.Size(61, 19);
            this.ctlFadeInTextBox.TabIndex = 1;
            this.ctlFadeInTextBox.Text = "5";
            this.ctlFadeInTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctlFadeInLabel
            // 
            this.ctlFadeInLabel.AutoSize = true;
            this.ctlFadeInLabel.Location = new System.Drawing.Point(33, 36);
            this.ctlFadeInLabel.Name = "ctlFadeInLabel";
            this.ctlFadeInLabel.Size = new System.Drawing.Size(81, 12);
            this.ctlFadeInLabel.TabIndex = 0;
            this.ctlFadeInLabel.Text = "フェードイン時間";
            // 
            // ctlEditGroupBox
            // 
            this.ctlEditGroupBox.Controls.Add(this.ctlPlayTimeTextBox);
            this.ctlEditGroupBox.Controls.Add(this.ctlPlayHeadLabel);
            this.ctlEditGroupBox.Controls.Add(this.ctlPlayHeadUnitLabel);
            this.ctlEditGroupBox.Controls.Add(this.ctlAutoPlayCheckBox);
            this.ctlEditGroupBox.Controls.Add(this.ctlCombineOverlapCheckBox);
            this.ctlEditGroupBox.Location = new System.Drawing.Point(305, 12);
            this.ctlEditGroupBox.Name = "ctlEditGroupBox";
            this.ctlEditGroupBox.Size = new System.Drawing.Size(255, 132);
            this.ctlEditGroupBox.TabIndex = 3;
            this.ctlEditGroupBox.TabStop = false;
            this.ctlEditGroupBox.Text = "編集時設定";
            // 
            // ctlFormatGroupBox
            // 
            this.ctlFormatGroupBox.Controls.Add(this.ctlCodecQualityButton);
            this.ctlFormatGroupBox.Controls.Add(this.ctlCodecComboBox);
            this.ctlFormatGroupBox.Controls.Add(this.ctlCodecLabel);
            this.ctlFormatGroupBox.Location = new System.Drawing.Point(24, 150);
            this.ctlFormatGroupBox.Name = "ctlFormatGroupBox";
            this.ctlFormatGroupBox.Size = new System.Drawing.Size(536, 74);
            this.ctlFormatGroupBox.TabIndex = 4;
            this.ctlFormatGroupBox.TabStop = false;
            this.ctlFormatGroupBox.Text = "保存形式";
            // 
            // ctlCodecQualityButton
            // 
            this.ctlCodecQualityButton.Location = new System.Drawing.Point(400, 27);
            this.ctlCodecQualityButton.Name = "ctlCodecQualityButton";
            this.ctlCodecQualityButton.Size = new System.Drawing.Size(86, 23);
            this.ctlCodecQualityButton.TabIndex = 2;
            this.ctlCodecQualityButton.Text = "プロパティ";
            this.ctlCodecQualityButton.UseVisualStyleBackColor = true;
            this.ctlCodecQualityButton.Click += new System.EventHandler(this.ctlCodecQualityButton_Click);
            // 
            // ctlCodecComboBox
            // 
            this.ctlCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlCodecComboBox.FormattingEnabled = true;
            this.ctlCodecComboBox.Items.AddRange(new object[] {
            "デフォルトプロファイル"});
            this.ctlCodecComboBox.Location = new System.Drawing.Point(85, 27);
            this.ctlCodecComboBox.Name = "ctlCodecComboBox";
            this.ctlCodecComboBox.Size = new System.Drawing.Size(246, 20);
            this.ctlCodecComboBox.TabIndex = 1;
            this.ctlCodecComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlCodecComboBox_SelectedIndexChanged);
            // 
            // ctlCodecLabel
            // 
            this.ctlCodecLabel.AutoSize = true;
            this.ctlCodecLabel.Location = new System.Drawing.Point(30, 30);
            this.ctlCodecLabel.Name = "ctlCodecLabel";
            this.ctlCodecLabel.Size = new System.Drawing.Size(48, 12);
            this.ctlCodecLabel.TabIndex = 0;
            this.ctlCodecLabel.Text = "コーデック";
            // 
            // ctlFadeGroupBox
            // 
            this.ctlFadeGroupBox.Controls.Add(this.ctlFadeOutTextBox);
            this.ctlFadeGroupBox.Controls.Add(this.ctlFadeOutLabel);
            this.ctlFadeGroupBox.Controls.Add(this.ctlFadeOutUnitLabel);
            this.ctlFadeGroupBox.Controls.Add(this.ctlFadeInTextBox);
            this.ctlFadeGroupBox.Controls.Add(this.ctlFadeInLabel);
            this.ctlFadeGroupBox.Controls.Add(this.ctlFadeInUintLabel);
            this.ctlFadeGroupBox.Location = new System.Drawing.Point(305, 230);
            this.ctlFadeGroupBox.Name = "ctlFadeGroupBox";
            this.ctlFadeGroupBox.Size = new System.Drawing.Size(255, 101);
            this.ctlFadeGroupBox.TabIndex = 6;
            this.ctlFadeGroupBox.TabStop = false;
            this.ctlFadeGroupBox.Text = "保存時フェード";
            // 
            // ctlFadeOutTextBox
            // 
            this.ctlFadeOutTextBox.Location = new System.Drawing.Point(144, 66);
            this.ctlFadeOutTextBox.Name = "ctlFadeOutTextBox";
            this.ctlFadeOutTextBox.Size = new System.Drawing.Size(61, 19);
            this.ctlFadeOutTextBox.TabIndex = 4;
            this.ctlFadeOutTextBox.Text = "5";
            this.ctlFadeOutTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctlFadeOutLabel
            // 
            this.ctlFadeOutLabel.AutoSize = true;
            this.ctlFadeOutLabel.Location = new System.Drawing.Point(33, 69);
            this.ctlFadeOutLabel.Name = "ctlFadeOutLabel";
            this.ctlFadeOutLabel.Size = new System.Drawing.Size(89, 12);
            this.ctlFadeOutLabel.TabIndex = 3;
            this.ctlFadeOutLabel.Text = "フェードアウト時間";
            // 
            // ctlFadeOutUnitLabel
            // 
            this.ctlFadeOutUnitLabel.AutoSize = true;
            this.ctlFadeOutUnitLabel.Location = new System.Drawing.Point(211, 69);
            this.ctlFadeOutUnitLabel.Name = "ctlFadeOutUnitLabel";
            this.ctlFadeOutUnitLabel.Size = new System.Drawing.Size(17, 12);
            this.ctlFadeOutUnitLabel.TabIndex = 5;
            this.ctlFadeOutUnitLabel.Text = "秒";
            // 
            // ctlNormalizeGroupBox
            // 
            this.ctlNormalizeGroupBox.Controls.Add(this.ctlEachNormalizeCheckBox);
            this.ctlNormalizeGroupBox.Controls.Add(this.ctlNormalizeCheckBox);
            this.ctlNormalizeGroupBox.Location = new System.Drawing.Point(24, 230);
            this.ctlNormalizeGroupBox.Name = "ctlNormalizeGroupBox";
            this.ctlNormalizeGroupBox.Size = new System.Drawing.Size(255, 101);
            this.ctlNormalizeGroupBox.TabIndex = 5;
            this.ctlNormalizeGroupBox.TabStop = false;
            this.ctlNormalizeGroupBox.Text = "保存時ノーマライズ";
            // 
            // ctlEachNormalizeCheckBox
            // 
            this.ctlEachNormalizeCheckBox.AutoSize = true;
            this.ctlEachNormalizeCheckBox.Location = new System.Drawing.Point(32, 68);
            this.ctlEachNormalizeCheckBox.Name = "ctlEachNormalizeCheckBox";
            this.ctlEachNormalizeCheckBox.Size = new System.Drawing.Size(100, 16);
            this.ctlEachNormalizeCheckBox.TabIndex = 1;
            this.ctlEachNormalizeCheckBox.Text = "曲毎に調整する";
            this.ctlEachNormalizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // ctlExtractGroupBox
            // 
            this.ctlExtractGroupBox.Controls.Add(this.ctlExtractThresholdTextBox);
            this.ctlExtractGroupBox.Controls.Add(this.ctlExtractSpanTimeLabel);
            this.ctlExtractGroupBox.Controls.Add(this.ctlExtractLevelLabel);
            this.ctlExtractGroupBox.Controls.Add(this.ctlExtractLevelUnitLabel);
            this.ctlExtractGroupBox.Controls.Add(this.ctlIgnoreOverlapCheckBox);
            this.ctlExtractGroupBox.Controls.Add(this.ctlExtractSpanTimeTextBox);
            this.ctlExtractGroupBox.Controls.Add(this.ctlExtractSpanUnitLabel);
            this.ctlExtractGroupBox.Location = new System.Drawing.Point(24, 12);
            this.ctlExtractGroupBox.Name = "ctlExtractGroupBox";
            this.ctlExtractGroupBox.Size = new System.Drawing.Size(255, 132);
            this.ctlExtractGroupBox.TabIndex = 2;
            this.ctlExtractGroupBox.TabStop = false;
            this.ctlExtractGroupBox.Text = "抽出時設定";
            // 
            // ctlTimerGroupBox
            // 
            this.ctlTimerGroupBox.Controls.Add(this.ctlShutdownLabel);
            this.ctlTimerGroupBox.Controls.Add(this.ctlShutdownComboBox);
            this.ctlTimerGroupBox.Location = new System.Drawing.Point(24, 337);
            this.ctlTimerGroupBox.Name = "ctlTimerGroupBox";
            this.ctlTimerGroupBox.Size = new System.Drawing.Size(536, 75);
            this.ctlTimerGroupBox.TabIndex = 7;
            this.ctlTimerGroupBox.TabStop = false;
            this.ctlTimerGroupBox.Text = "タイマー録音終了時設定";
            // 
            // ctlShutdownLabel
            // 
            this.ctlShutdownLabel.AutoSize = true;
            this.ctlShutdownLabel.Location = new System.Drawing.Point(30, 31);
            this.ctlShutdownLabel.Name = "ctlShutdownLabel";
            this.ctlShutdownLabel.Size = new System.Drawing.Size(49, 12);
            this.ctlShutdownLabel.TabIndex = 5;
            this.ctlShutdownLabel.Text = "Windows";
            // 
            // ctlShutdownComboBox
            // 
            this.ctlShutdownComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlShutdownComboBox.FormattingEnabled = true;
            this.ctlShutdownComboBox.Items.AddRange(new object[] {
            "何もしない",
            "スリープする",
            "シャットダウンする",
            "スタンバイモードに移行し、時間になったらひるの歌謡曲を起動する",
            "シャットダウンを行い、時間になったらBootTimerを使ってひるの歌謡曲を起動する"});
            this.ctlShutdownComboBox.Location = new System.Drawing.Point(113, 28);
            this.ctlShutdownComboBox.Name = "ctlShutdownComboBox";
            this.ctlShutdownComboBox.Size = new System.Drawing.Size(391, 20);
            this.ctlShutdownComboBox.TabIndex = 4;
            // 
            // cptOpenFileDialog
            // 
            this.cptOpenFileDialog.FileName = "BootTimer.exe";
            this.cptOpenFileDialog.Filter = "BootTimer実行ファイル (*.exe)|*.exe|全てのファイル (*.*)|*.*";
            // 
            // fUEditOptionDialog
            // 
            this.AcceptButton = this.ctlOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ctlCancelButton;
            this.ClientSize = new System.Drawing.Size(585, 472);
            this.Controls.Add(this.ctlTimerGroupBox);
            this.Controls.Add(this.ctlExtractGroupBox);
            this.Controls.Add(this.ctlNormalizeGroupBox);
            this.Controls.Add(this.ctlFadeGroupBox);
            this.Controls.Add(this.ctlFormatGroupBox);
            this.Controls.Add(this.ctlEditGroupBox);
            this.Controls.Add(this.ctlCancelButton);
            this.Controls.Add(this.ctlOKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "fUEditOptionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひるの歌謡曲-オプション";
            this.ctlEditGroupBox.ResumeLayout(false);
            this.ctlEditGroupBox.PerformLayout();
            this.ctlFormatGroupBox.ResumeLayout(false);
            this.ctlFormatGroupBox.PerformLayout();
            this.ctlFadeGroupBox.ResumeLayout(false);
            this.ctlFadeGroupBox.PerformLayout();
            this.ctlNormalizeGroupBox.ResumeLayout(false);
            this.ctlNormalizeGroupBox.PerformLayout();
            this.ctlExtractGroupBox.ResumeLayout(false);
            this.ctlExtractGroupBox.PerformLayout();
            this.ctlTimerGroupBox.ResumeLayout(false);
            this.ctlTimerGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
