namespace MusicExtractor
{
    partial class fUTitleExtractorWindow
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fUTitleExtractorWindow));
            this.ctlShowBrowserButton = new System.Windows.Forms.Button();
            this.ctlExtractButton = new System.Windows.Forms.Button();
            this.ctlOKButton = new System.Windows.Forms.Button();
            this.ctlUpButton = new System.Windows.Forms.Button();
            this.ctlDownButton = new System.Windows.Forms.Button();
            this.ctlTitleCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.ctlDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ctlDateLabel = new System.Windows.Forms.Label();
            this.ctlScriptLabel = new System.Windows.Forms.Label();
            this.ctlScriptComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // ctlShowBrowserButton
            // 
            this.ctlShowBrowserButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ctlShowBrowserButton.Location = new System.Drawing.Point(31, 412);
            this.ctlShowBrowserButton.Name = "ctlShowBrowserButton";
            this.ctlShowBrowserButton.Size = new System.Drawing.Size(82, 23);
            this.ctlShowBrowserButton.TabIndex = 7;
            this.ctlShowBrowserButton.Text = "ブラウザを開く";
            this.ctlShowBrowserButton.UseVisualStyleBackColor = true;
            this.ctlShowBrowserButton.Click += new System.EventHandler(this.ctlShowBrowserButton_Click);
            // 
            // ctlExtractButton
            // 
            this.ctlExtractButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ctlExtractButton.Location = new System.Drawing.Point(119, 412);
            this.ctlExtractButton.Name = "ctlExtractButton";
            this.ctlExtractButton.Size = new System.Drawing.Size(82, 23);
            this.ctlExtractButton.TabIndex = 8;
            this.ctlExtractButton.Text = "抽出実行";
            this.ctlExtractButton.UseVisualStyleBackColor = true;
            this.ctlExtractButton.Click += new System.EventHandler(this.ctlExtractButton_Click);
            // 
            // ctlOKButton
            // 
            this.ctlOKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ctlOKButton.Location = new System.Drawing.Point(293, 412);
            this.ctlOKButton.Name = "ctlOKButton";
            this.ctlOKButton.Size = new System.Drawing.Size(79, 23);
            this.ctlOKButton.TabIndex = 0;
            this.ctlOKButton.Text = "採用リストへ";
            this.ctlOKButton.UseVisualStyleBackColor = true;
            this.ctlOKButton.Click += new System.EventHandler(this.ctlOKButton_Click);
            // 
            // ctlUpButton
            // 
            this.ctlUpButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ctlUpButton.Location = new System.Drawing.Point(327, 202);
            this.ctlUpButton.Name = "ctlUpButton";
            this.ctlUpButton.Size = new System.Drawing.Size(45, 23);
            this.ctlUpButton.TabIndex = 5;
            this.ctlUpButton.Text = "上へ";
            this.ctlUpButton.UseVisualStyleBackColor = true;
            this.ctlUpButton.Click += new System.EventHandler(this.ctlUpButton_Click);
            // 
            // ctlDownButton
            // 
            this.ctlDownButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ctlDownButton.Location = new System.Drawing.Point(327, 245);
            this.ctlDownButton.Name = "ctlDownButton";
            this.ctlDownButton.Size = new System.Drawing.Size(45, 23);
            this.ctlDownButton.TabIndex = 6;
            this.ctlDownButton.Text = "下へ";
            this.ctlDownButton.UseVisualStyleBackColor = true;
            this.ctlDownButton.Click += new System.EventHandler(this.ctlDownButton_Click);
            // 
            // ctlTitleCheckedListBox
            // 
            this.ctlTitleCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlTitleCheckedListBox.FormattingEnabled = true;
            this.ctlTitleCheckedListBox.Location = new System.Drawing.Point(29, 77);
            this.ctlTitleCheckedListBox.Name = "ctlTitleCheckedListBox";
            this.ctlTitleCheckedListBox.Size = new System.Drawing.Size(282, 312);
            this.ctlTitleCheckedListBox.TabIndex = 4;
            this.ctlTitleCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ctlTitleCheckedListBox_ItemCheck);
            // 
            // ctlDateTimePicker
            // 
            this.ctlDateTimePicker.Location = new System.Drawing.Point(100, 41);
            this.ctlDateTimePicker.Name = "ctlDateTimePicker";
            this.ctlDateTimePicker.Size = new System.Drawing.Size(131, 19);
            this.ctlDateTimePicker.TabIndex = 3;
            // 
            // ctlDateLabel
            // 
            this.ctlDateLabel.AutoSize = true;
            this.ctlDateLabel.Location = new System.Drawing.Point(48, 46);
            this.ctlDateLabel.Name = "ctlDateLabel";
            this.ctlDateLabel.Size = new System.Drawing.Size(41, 12);
            this.ctlDateLabel.TabIndex = 2;
            this.ctlDateLabel.Text = "対象日";
            // 
            // ctlScriptLabel
            // 
            this.ctlScriptLabel.AutoSize = true;
            this.ctlScriptLabel.Location = new System.Drawing.Point(48, 17);
            this.ctlScriptLabel.Name = "ctlScriptLabel";
            this.ctlScriptLabel.Size = new System.Drawing.Size(46, 12);
            this.ctlScriptLabel.TabIndex = 9;
            this.ctlScriptLabel.Text = "スクリプト";
            // 
            // ctlScriptComboBox
            // 
            this.ctlScriptComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlScriptComboBox.FormattingEnabled = true;
            this.ctlScriptComboBox.Location = new System.Drawing.Point(100, 14);
            this.ctlScriptComboBox.Name = "ctlScriptComboBox";
            this.ctlScriptComboBox.Size = new System.Drawing.Size(184, 20);
            this.ctlScriptComboBox.TabIndex = 10;
            // 
            // fUTitleExtractorWindow
            // 
            this.AcceptButton = this.ctlOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 458);
            this.Controls.Add(this.ctlScriptComboBox);
            this.Controls.Add(this.ctlScriptLabel);
            this.Controls.Add(this.ctlDateLabel);
            this.Controls.Add(this.ctlDateTimePicker);
            this.Controls.Add(this.ctlTitleCheckedListBox);
            this.Controls.Add(this.ctlDownButton);
            this.Controls.Add(this.ctlUpButton);
            this.Controls.Add(this.ctlOKButton);
            this.Controls.Add(this.ctlExtractButton);
            this.Controls.Add(this.ctlShowBrowserButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fUTitleExtractorWindow";
            this.Text = "ひるの歌謡曲-タイトル取得";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ctlShowBrowserButton;
        private System.Windows.Forms.Button ctlExtractButton;
        private System.Windows.Forms.Button ctlOKButton;
        private System.Windows.Forms.Button ctlUpButton;
        private System.Windows.Forms.Button ctlDownButton;
        private System.Windows.Forms.CheckedListBox ctlTitleCheckedListBox;
        private System.Windows.Forms.DateTimePicker ctlDateTimePicker;
        private System.Windows.Forms.Label ctlDateLabel;
        private System.Windows.Forms.Label ctlScriptLabel;
        private System.Windows.Forms.ComboBox ctlScriptComboBox;
    }
}
