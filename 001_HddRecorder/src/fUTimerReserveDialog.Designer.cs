namespace MusicExtractor
{
	partial class fUTimerReserveDialog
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
			this.ctlOnCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlFileNameLabel = new System.Windows.Forms.Label();
			this.ctlFileNameTextBox = new System.Windows.Forms.TextBox();
			this.ctlDateSuffixCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlFixdayRadioButton = new System.Windows.Forms.RadioButton();
			this.ctlFixDatePicker = new System.Windows.Forms.DateTimePicker();
			this.ctlEverydayRadioButton = new System.Windows.Forms.RadioButton();
			this.ctlWeekdayRadioButton = new System.Windows.Forms.RadioButton();
			this.ctlSundayCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlMondayCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlTuesdayCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlWednesdayCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlThursdayCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlFridayCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlSaturdayCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlStartTimeLabel = new System.Windows.Forms.Label();
			this.ctlStartTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ctlStopTimeLabel = new System.Windows.Forms.Label();
			this.ctlStopTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ctlDefaultFolderCheckBox = new System.Windows.Forms.CheckBox();
			this.ctlFolderLabel = new System.Windows.Forms.Label();
			this.ctlFolderTextBox = new System.Windows.Forms.TextBox();
			this.ctlDeviceLabel = new System.Windows.Forms.Label();
			this.ctlDeviceComboBox = new System.Windows.Forms.ComboBox();
			this.ctlInputPinLabel = new System.Windows.Forms.Label();
			this.ctlInputPinComboBox = new System.Windows.Forms.ComboBox();
			this.ctlQualityLabel = new System.Windows.Forms.Label();
			this.ctlQualityComboBox = new System.Windows.Forms.ComboBox();
			this.ctlCodecLabel = new System.Windows.Forms.Label();
			this.ctlCodecComboBox = new System.Windows.Forms.ComboBox();
			this.ctlOKButton = new System.Windows.Forms.Button();
			this.ctlCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ctlOnCheckBox
			// 
			this.ctlOnCheckBox.Location = new System.Drawing.Point(12, 12);
			this.ctlOnCheckBox.Name = "ctlOnCheckBox";
			this.ctlOnCheckBox.Size = new System.Drawing.Size(200, 20);
			this.ctlOnCheckBox.TabIndex = 0;
			this.ctlOnCheckBox.Text = "この予約を使う";
			this.ctlOnCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlFileNameLabel
			// 
			this.ctlFileNameLabel.Location = new System.Drawing.Point(12, 42);
			this.ctlFileNameLabel.Name = "ctlFileNameLabel";
			this.ctlFileNameLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlFileNameLabel.TabIndex = 1;
			this.ctlFileNameLabel.Text = "ファイル名";
			// 
			// ctlFileNameTextBox
			// 
			this.ctlFileNameTextBox.Location = new System.Drawing.Point(110, 40);
			this.ctlFileNameTextBox.Name = "ctlFileNameTextBox";
			this.ctlFileNameTextBox.Size = new System.Drawing.Size(260, 20);
			this.ctlFileNameTextBox.TabIndex = 2;
			// 
			// ctlDateSuffixCheckBox
			// 
			this.ctlDateSuffixCheckBox.Location = new System.Drawing.Point(380, 40);
			this.ctlDateSuffixCheckBox.Name = "ctlDateSuffixCheckBox";
			this.ctlDateSuffixCheckBox.Size = new System.Drawing.Size(150, 20);
			this.ctlDateSuffixCheckBox.TabIndex = 3;
			this.ctlDateSuffixCheckBox.Text = "末尾に日付をつける";
			this.ctlDateSuffixCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlFixdayRadioButton
			// 
			this.ctlFixdayRadioButton.Location = new System.Drawing.Point(12, 72);
			this.ctlFixdayRadioButton.Name = "ctlFixdayRadioButton";
			this.ctlFixdayRadioButton.Size = new System.Drawing.Size(90, 20);
			this.ctlFixdayRadioButton.TabIndex = 4;
			this.ctlFixdayRadioButton.Text = "日付指定";
			this.ctlFixdayRadioButton.TabStop = true;
			this.ctlFixdayRadioButton.UseVisualStyleBackColor = true;
			// 
			// ctlFixDatePicker
			// 
			this.ctlFixDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ctlFixDatePicker.Location = new System.Drawing.Point(110, 70);
			this.ctlFixDatePicker.Name = "ctlFixDatePicker";
			this.ctlFixDatePicker.Size = new System.Drawing.Size(150, 20);
			this.ctlFixDatePicker.TabIndex = 5;
			// 
			// ctlEverydayRadioButton
			// 
			this.ctlEverydayRadioButton.Location = new System.Drawing.Point(12, 100);
			this.ctlEverydayRadioButton.Name = "ctlEverydayRadioButton";
			this.ctlEverydayRadioButton.Size = new System.Drawing.Size(90, 20);
			this.ctlEverydayRadioButton.TabIndex = 6;
			this.ctlEverydayRadioButton.Text = "毎日";
			this.ctlEverydayRadioButton.TabStop = true;
			this.ctlEverydayRadioButton.UseVisualStyleBackColor = true;
			// 
			// ctlWeekdayRadioButton
			// 
			this.ctlWeekdayRadioButton.Location = new System.Drawing.Point(12, 128);
			this.ctlWeekdayRadioButton.Name = "ctlWeekdayRadioButton";
			this.ctlWeekdayRadioButton.Size = new System.Drawing.Size(90, 20);
			this.ctlWeekdayRadioButton.TabIndex = 7;
			this.ctlWeekdayRadioButton.Text = "曜日指定";
			this.ctlWeekdayRadioButton.TabStop = true;
			this.ctlWeekdayRadioButton.UseVisualStyleBackColor = true;
			// 
			// ctlSundayCheckBox
			// 
			this.ctlSundayCheckBox.Location = new System.Drawing.Point(110, 128);
			this.ctlSundayCheckBox.Name = "ctlSundayCheckBox";
			this.ctlSundayCheckBox.Size = new System.Drawing.Size(45, 20);
			this.ctlSundayCheckBox.TabIndex = 8;
			this.ctlSundayCheckBox.Text = "日";
			this.ctlSundayCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlMondayCheckBox
			// 
			this.ctlMondayCheckBox.Location = new System.Drawing.Point(160, 128);
			this.ctlMondayCheckBox.Name = "ctlMondayCheckBox";
			this.ctlMondayCheckBox.Size = new System.Drawing.Size(45, 20);
			this.ctlMondayCheckBox.TabIndex = 9;
			this.ctlMondayCheckBox.Text = "月";
			this.ctlMondayCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlTuesdayCheckBox
			// 
			this.ctlTuesdayCheckBox.Location = new System.Drawing.Point(210, 128);
			this.ctlTuesdayCheckBox.Name = "ctlTuesdayCheckBox";
			this.ctlTuesdayCheckBox.Size = new System.Drawing.Size(45, 20);
			this.ctlTuesdayCheckBox.TabIndex = 10;
			this.ctlTuesdayCheckBox.Text = "火";
			this.ctlTuesdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlWednesdayCheckBox
			// 
			this.ctlWednesdayCheckBox.Location = new System.Drawing.Point(260, 128);
			this.ctlWednesdayCheckBox.Name = "ctlWednesdayCheckBox";
			this.ctlWednesdayCheckBox.Size = new System.Drawing.Size(45, 20);
			this.ctlWednesdayCheckBox.TabIndex = 11;
			this.ctlWednesdayCheckBox.Text = "水";
			this.ctlWednesdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlThursdayCheckBox
			// 
			this.ctlThursdayCheckBox.Location = new System.Drawing.Point(310, 128);
			this.ctlThursdayCheckBox.Name = "ctlThursdayCheckBox";
			this.ctlThursdayCheckBox.Size = new System.Drawing.Size(45, 20);
			this.ctlThursdayCheckBox.TabIndex = 12;
			this.ctlThursdayCheckBox.Text = "木";
			this.ctlThursdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlFridayCheckBox
			// 
			this.ctlFridayCheckBox.Location = new System.Drawing.Point(360, 128);
			this.ctlFridayCheckBox.Name = "ctlFridayCheckBox";
			this.ctlFridayCheckBox.Size = new System.Drawing.Size(45, 20);
			this.ctlFridayCheckBox.TabIndex = 13;
			this.ctlFridayCheckBox.Text = "金";
			this.ctlFridayCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlSaturdayCheckBox
			// 
			this.ctlSaturdayCheckBox.Location = new System.Drawing.Point(410, 128);
			this.ctlSaturdayCheckBox.Name = "ctlSaturdayCheckBox";
			this.ctlSaturdayCheckBox.Size = new System.Drawing.Size(45, 20);
			this.ctlSaturdayCheckBox.TabIndex = 14;
			this.ctlSaturdayCheckBox.Text = "土";
			this.ctlSaturdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlStartTimeLabel
			// 
			this.ctlStartTimeLabel.Location = new System.Drawing.Point(12, 160);
			this.ctlStartTimeLabel.Name = "ctlStartTimeLabel";
			this.ctlStartTimeLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlStartTimeLabel.TabIndex = 15;
			this.ctlStartTimeLabel.Text = "開始時刻";
			// 
			// ctlStartTimePicker
			// 
			this.ctlStartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.ctlStartTimePicker.Location = new System.Drawing.Point(110, 158);
			this.ctlStartTimePicker.Name = "ctlStartTimePicker";
			this.ctlStartTimePicker.Size = new System.Drawing.Size(100, 20);
			this.ctlStartTimePicker.TabIndex = 16;
			this.ctlStartTimePicker.ShowUpDown = true;
			// 
			// ctlStopTimeLabel
			// 
			this.ctlStopTimeLabel.Location = new System.Drawing.Point(225, 160);
			this.ctlStopTimeLabel.Name = "ctlStopTimeLabel";
			this.ctlStopTimeLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlStopTimeLabel.TabIndex = 17;
			this.ctlStopTimeLabel.Text = "終了時刻";
			// 
			// ctlStopTimePicker
			// 
			this.ctlStopTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.ctlStopTimePicker.Location = new System.Drawing.Point(320, 158);
			this.ctlStopTimePicker.Name = "ctlStopTimePicker";
			this.ctlStopTimePicker.Size = new System.Drawing.Size(100, 20);
			this.ctlStopTimePicker.TabIndex = 18;
			this.ctlStopTimePicker.ShowUpDown = true;
			// 
			// ctlDefaultFolderCheckBox
			// 
			this.ctlDefaultFolderCheckBox.Location = new System.Drawing.Point(12, 190);
			this.ctlDefaultFolderCheckBox.Name = "ctlDefaultFolderCheckBox";
			this.ctlDefaultFolderCheckBox.Size = new System.Drawing.Size(200, 20);
			this.ctlDefaultFolderCheckBox.TabIndex = 19;
			this.ctlDefaultFolderCheckBox.Text = "録音フォルダに保存する";
			this.ctlDefaultFolderCheckBox.UseVisualStyleBackColor = true;
			// 
			// ctlFolderLabel
			// 
			this.ctlFolderLabel.Location = new System.Drawing.Point(12, 218);
			this.ctlFolderLabel.Name = "ctlFolderLabel";
			this.ctlFolderLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlFolderLabel.TabIndex = 20;
			this.ctlFolderLabel.Text = "保存フォルダ";
			// 
			// ctlFolderTextBox
			// 
			this.ctlFolderTextBox.Location = new System.Drawing.Point(110, 216);
			this.ctlFolderTextBox.Name = "ctlFolderTextBox";
			this.ctlFolderTextBox.Size = new System.Drawing.Size(420, 20);
			this.ctlFolderTextBox.TabIndex = 21;
			// 
			// ctlDeviceLabel
			// 
			this.ctlDeviceLabel.Location = new System.Drawing.Point(12, 250);
			this.ctlDeviceLabel.Name = "ctlDeviceLabel";
			this.ctlDeviceLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlDeviceLabel.TabIndex = 22;
			this.ctlDeviceLabel.Text = "デバイス";
			// 
			// ctlDeviceComboBox
			// 
			this.ctlDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlDeviceComboBox.FormattingEnabled = true;
			this.ctlDeviceComboBox.Location = new System.Drawing.Point(110, 248);
			this.ctlDeviceComboBox.Name = "ctlDeviceComboBox";
			this.ctlDeviceComboBox.Size = new System.Drawing.Size(420, 20);
			this.ctlDeviceComboBox.TabIndex = 23;
			this.ctlDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.ctlDeviceComboBox_SelectedIndexChanged);
			// 
			// ctlInputPinLabel
			// 
			this.ctlInputPinLabel.Location = new System.Drawing.Point(12, 278);
			this.ctlInputPinLabel.Name = "ctlInputPinLabel";
			this.ctlInputPinLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlInputPinLabel.TabIndex = 24;
			this.ctlInputPinLabel.Text = "入力ピン";
			// 
			// ctlInputPinComboBox
			// 
			this.ctlInputPinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlInputPinComboBox.FormattingEnabled = true;
			this.ctlInputPinComboBox.Location = new System.Drawing.Point(110, 276);
			this.ctlInputPinComboBox.Name = "ctlInputPinComboBox";
			this.ctlInputPinComboBox.Size = new System.Drawing.Size(420, 20);
			this.ctlInputPinComboBox.TabIndex = 25;
			// 
			// ctlQualityLabel
			// 
			this.ctlQualityLabel.Location = new System.Drawing.Point(12, 306);
			this.ctlQualityLabel.Name = "ctlQualityLabel";
			this.ctlQualityLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlQualityLabel.TabIndex = 26;
			this.ctlQualityLabel.Text = "録音品質";
			// 
			// ctlQualityComboBox
			// 
			this.ctlQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlQualityComboBox.FormattingEnabled = true;
			this.ctlQualityComboBox.Location = new System.Drawing.Point(110, 304);
			this.ctlQualityComboBox.Name = "ctlQualityComboBox";
			this.ctlQualityComboBox.Size = new System.Drawing.Size(420, 20);
			this.ctlQualityComboBox.TabIndex = 27;
			// 
			// ctlCodecLabel
			// 
			this.ctlCodecLabel.Location = new System.Drawing.Point(12, 334);
			this.ctlCodecLabel.Name = "ctlCodecLabel";
			this.ctlCodecLabel.Size = new System.Drawing.Size(95, 20);
			this.ctlCodecLabel.TabIndex = 28;
			this.ctlCodecLabel.Text = "コーデック";
			// 
			// ctlCodecComboBox
			// 
			this.ctlCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctlCodecComboBox.FormattingEnabled = true;
			this.ctlCodecComboBox.Location = new System.Drawing.Point(110, 332);
			this.ctlCodecComboBox.Name = "ctlCodecComboBox";
			this.ctlCodecComboBox.Size = new System.Drawing.Size(420, 20);
			this.ctlCodecComboBox.TabIndex = 29;
			// 
			// ctlOKButton
			// 
			this.ctlOKButton.Location = new System.Drawing.Point(374, 370);
			this.ctlOKButton.Name = "ctlOKButton";
			this.ctlOKButton.Size = new System.Drawing.Size(75, 23);
			this.ctlOKButton.TabIndex = 30;
			this.ctlOKButton.Text = "OK";
			this.ctlOKButton.UseVisualStyleBackColor = true;
			this.ctlOKButton.Click += new System.EventHandler(this.ctlOKButton_Click);
			// 
			// ctlCancelButton
			// 
			this.ctlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ctlCancelButton.Location = new System.Drawing.Point(455, 370);
			this.ctlCancelButton.Name = "ctlCancelButton";
			this.ctlCancelButton.Size = new System.Drawing.Size(75, 23);
			this.ctlCancelButton.TabIndex = 31;
			this.ctlCancelButton.Text = "キャンセル";
			this.ctlCancelButton.UseVisualStyleBackColor = true;
			// 
			// fUTimerReserveDialog
			// 
			this.AcceptButton = this.ctlOKButton;
			this.CancelButton = this.ctlCancelButton;
			this.ClientSize = new System.Drawing.Size(544, 405);
			this.Controls.Add(this.ctlCancelButton);
			this.Controls.Add(this.ctlOKButton);
			this.Controls.Add(this.ctlCodecComboBox);
			this.Controls.Add(this.ctlCodecLabel);
			this.Controls.Add(this.ctlQualityComboBox);
			this.Controls.Add(this.ctlQualityLabel);
			this.Controls.Add(this.ctlInputPinComboBox);
			this.Controls.Add(this.ctlInputPinLabel);
			this.Controls.Add(this.ctlDeviceComboBox);
			this.Controls.Add(this.ctlDeviceLabel);
			this.Controls.Add(this.ctlFolderTextBox);
			this.Controls.Add(this.ctlFolderLabel);
			this.Controls.Add(this.ctlDefaultFolderCheckBox);
			this.Controls.Add(this.ctlStopTimePicker);
			this.Controls.Add(this.ctlStopTimeLabel);
			this.Controls.Add(this.ctlStartTimePicker);
			this.Controls.Add(this.ctlStartTimeLabel);
			this.Controls.Add(this.ctlSaturdayCheckBox);
			this.Controls.Add(this.ctlFridayCheckBox);
			this.Controls.Add(this.ctlThursdayCheckBox);
			this.Controls.Add(this.ctlWednesdayCheckBox);
			this.Controls.Add(this.ctlTuesdayCheckBox);
			this.Controls.Add(this.ctlMondayCheckBox);
			this.Controls.Add(this.ctlSundayCheckBox);
			this.Controls.Add(this.ctlWeekdayRadioButton);
			this.Controls.Add(this.ctlEverydayRadioButton);
			this.Controls.Add(this.ctlFixDatePicker);
			this.Controls.Add(this.ctlFixdayRadioButton);
			this.Controls.Add(this.ctlDateSuffixCheckBox);
			this.Controls.Add(this.ctlFileNameTextBox);
			this.Controls.Add(this.ctlFileNameLabel);
			this.Controls.Add(this.ctlOnCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fUTimerReserveDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "予約録音";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox ctlOnCheckBox;
		private System.Windows.Forms.Label ctlFileNameLabel;
		private System.Windows.Forms.TextBox ctlFileNameTextBox;
		private System.Windows.Forms.CheckBox ctlDateSuffixCheckBox;
		private System.Windows.Forms.RadioButton ctlFixdayRadioButton;
		private System.Windows.Forms.DateTimePicker ctlFixDatePicker;
		private System.Windows.Forms.RadioButton ctlEverydayRadioButton;
		private System.Windows.Forms.RadioButton ctlWeekdayRadioButton;
		private System.Windows.Forms.CheckBox ctlSundayCheckBox;
		private System.Windows.Forms.CheckBox ctlMondayCheckBox;
		private System.Windows.Forms.CheckBox ctlTuesdayCheckBox;
		private System.Windows.Forms.CheckBox ctlWednesdayCheckBox;
		private System.Windows.Forms.CheckBox ctlThursdayCheckBox;
		private System.Windows.Forms.CheckBox ctlFridayCheckBox;
		private System.Windows.Forms.CheckBox ctlSaturdayCheckBox;
		private System.Windows.Forms.Label ctlStartTimeLabel;
		private System.Windows.Forms.DateTimePicker ctlStartTimePicker;
		private System.Windows.Forms.Label ctlStopTimeLabel;
		private System.Windows.Forms.DateTimePicker ctlStopTimePicker;
		private System.Windows.Forms.CheckBox ctlDefaultFolderCheckBox;
		private System.Windows.Forms.Label ctlFolderLabel;
		private System.Windows.Forms.TextBox ctlFolderTextBox;
		private System.Windows.Forms.Label ctlDeviceLabel;
		private System.Windows.Forms.ComboBox ctlDeviceComboBox;
		private System.Windows.Forms.Label ctlInputPinLabel;
		private System.Windows.Forms.ComboBox ctlInputPinComboBox;
		private System.Windows.Forms.Label ctlQualityLabel;
		private System.Windows.Forms.ComboBox ctlQualityComboBox;
		private System.Windows.Forms.Label ctlCodecLabel;
		private System.Windows.Forms.ComboBox ctlCodecComboBox;
		private System.Windows.Forms.Button ctlOKButton;
		private System.Windows.Forms.Button ctlCancelButton;
	}
}
