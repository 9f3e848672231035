using System.Windows.Forms;
using System.Drawing;

namespace MusicExtractor
{
	public class fUAboutDialog : Form
	{
		System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button ctlOKButton;
		private System.Windows.Forms.PictureBox ctlAboutPictureBox;
		public System.Windows.Forms.Label ctlSerialLabel;
		private System.Windows.Forms.Label ctlVersionLabel;
		public System.Windows.Forms.Button ctlRegistoryButton;

		#region Windows フォーム デザイナ生成コード

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public fUAboutDialog()
		{
			InitializeComponent();
			ctlVersionLabel.Text = "Ver." + Application.ProductVersion;
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fUAboutDialog));
			this.ctlOKButton = new System.Windows.Forms.Button();
			this.ctlAboutPictureBox = new System.Windows.Forms.PictureBox();
			this.ctlSerialLabel = new System.Windows.Forms.Label();
			this.ctlVersionLabel = new System.Windows.Forms.Label();
			this.ctlRegistoryButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ctlAboutPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// ctlOKButton
			// 
			this.ctlOKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ctlOKButton.Location = new System.Drawing.Point(339, 322);
			this.ctlOKButton.Name = "ctlOKButton";
			this.ctlOKButton.Size = new System.Drawing.Size(75, 23);
			this.ctlOKButton.TabIndex = 0;
			this.ctlOKButton.Text = "閉じる";
			this.ctlOKButton.UseVisualStyleBackColor = true;
			// 
			// ctlAboutPictureBox
			// 
			this.ctlAboutPictureBox.Image = global::MusicExtractor.Properties.Resources.ひるの歌謡曲について;
			this.ctlAboutPictureBox.Location = new System.Drawing.Point(12, 12);
			this.ctlAboutPictureBox.Name = "ctlAboutPictureBox";
			this.ctlAboutPictureBox.Size = new System.Drawing.Size(402, 304);
			this.ctlAboutPictureBox.TabIndex = 1;
			this.ctlAboutPictureBox.TabStop = false;
			// 
			// ctlSerialLabel
			// 
			this.ctlSerialLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ctlSerialLabel.Location = new System.Drawing.Point(12, 322);
			this.ctlSerialLabel.Name = "ctlSerialLabel";
			this.ctlSerialLabel.Size = new System.Drawing.Size(240, 23);
			this.ctlSerialLabel.TabIndex = 2;
			this.ctlSerialLabel.Text = "ライセンスは未登録です。";
			this.ctlSerialLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ctlVersionLabel
			// 
			this.ctlVersionLabel.AutoSize = true;
			this.ctlVersionLabel.BackColor = System.Drawing.Color.White;
			this.ctlVersionLabel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ctlVersionLabel.ForeColor = System.Drawing.Color.Red;
			this.ctlVersionLabel.Location = new System.Drawing.Point(306, 285);
			this.ctlVersionLabel.Name = "ctlVersionLabel";
			this.ctlVersionLabel.Size = new System.Drawing.Size(71, 15);
			this.ctlVersionLabel.TabIndex = 3;
			this.ctlVersionLabel.Text = "Ver.0.0.0";
			// 
			// ctlRegistoryButton
			// 
			this.ctlRegistoryButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.ctlRegistoryButton.Location = new System.Drawing.Point(258, 322);
			this.ctlRegistoryButton.Name = "ctlRegistoryButton";
			this.ctlRegistoryButton.Size = new System.Drawing.Size(75, 23);
			this.ctlRegistoryButton.TabIndex = 1;
			this.ctlRegistoryButton.Text = "登録";
			this.ctlRegistoryButton.UseVisualStyleBackColor = true;
			// 
			// fUAboutDialog
			// 
			this.AcceptButton = this.ctlOKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ctlRegistoryButton;
			this.ClientSize = new System.Drawing.Size(428, 357);
			this.Controls.Add(this.ctlRegistoryButton);
			this.Controls.Add(this.ctlVersionLabel);
			this.Controls.Add(this.ctlSerialLabel);
			this.Controls.Add(this.ctlAboutPictureBox);
			this.Controls.Add(this.ctlOKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "fUAboutDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ひるの歌謡曲について";
			((System.ComponentModel.ISupportInitialize)(this.ctlAboutPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
