/*
 * Shows progress for a long analysis or extraction job, with a percentage bar and a cancel
 * request. Cancel, either by button or by the user closing the window, sets DialogStatus to Cancel
 * and raises CancelEvent, but the form stays open. Each time it is shown, the status and the bar
 * are reset.
 */
using System;
using System.Windows.Forms;

namespace MusicExtractor
{
	/// <summary>
	/// 解析と抽出の進捗ダイアログ
	/// </summary>
	public class fUProgressDialog : Form
	{
		public delegate void CancelEventHandler(object sender, EventArgs e);

		public event CancelEventHandler CancelEvent;

		public System.Windows.Forms.Label ctlCommentLabel;
		private System.Windows.Forms.ProgressBar ctlProgressBar;
		private System.Windows.Forms.Button ctlCancelButton;

		/// <summary>
		/// Holds None while the job runs and Cancel after a cancel request.
		/// </summary>
		private DialogResult _dialogStatus = DialogResult.None;

		public fUProgressDialog()
		{
			InitializeComponent();
			Text = Properties.Resources.Application_Name;
		}

		/// <summary>
		/// キャンセルされたときは DialogResult.Cancel
		/// </summary>
		public DialogResult DialogStatus
		{
			get { return _dialogStatus; }
		}

		public void SetPercentage(int percentage)
		{
			// Clamps to 0–100: 130 shows 100 and -5 shows 0.
			ctlProgressBar.Value = Math.Max(0, Math.Min(100, percentage));
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				// The same instance can be shown again, so a cancel from an earlier run must not
				// carry over.
				_dialogStatus = DialogResult.None;
				ctlProgressBar.Value = 0;
			}
			base.OnVisibleChanged(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// A user close is turned into a cancel request, and the window stays open until
				// the code that owns it closes it.
				e.Cancel = true;
				ExecuteCancel();
			}
			base.OnFormClosing(e);
		}

		private void ExecuteCancel()
		{
			_dialogStatus = DialogResult.Cancel;
			if (CancelEvent != null)
			{
				CancelEvent(this, EventArgs.Empty);
			}
		}

		private void ctlCancelButton_Click(object sender, EventArgs e)
		{
			ExecuteCancel();
		}

		private void InitializeComponent()
		{
			this.ctlCommentLabel = new System.Windows.Forms.Label();
			this.ctlProgressBar = new System.Windows.Forms.ProgressBar();
			this.ctlCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ctlCommentLabel
			// 
			this.ctlCommentLabel.AutoEllipsis = true;
			this.ctlCommentLabel.Location = new System.Drawing.Point(12, 12);
			this.ctlCommentLabel.Name = "ctlCommentLabel";
			this.ctlCommentLabel.Size = new System.Drawing.Size(360, 24);
			this.ctlCommentLabel.TabIndex = 0;
			// 
			// ctlProgressBar
			// 
			this.ctlProgressBar.Location = new System.Drawing.Point(12, 40);
			this.ctlProgressBar.Name = "ctlProgressBar";
			this.ctlProgressBar.Size = new System.Drawing.Size(360, 20);
			this.ctlProgressBar.TabIndex = 1;
			// 
			// ctlCancelButton
			// 
			this.ctlCancelButton.Location = new System.Drawing.Point(297, 70);
			this.ctlCancelButton.Name = "ctlCancelButton";
			this.ctlCancelButton.Size = new System.Drawing.Size(75, 23);
			this.ctlCancelButton.TabIndex = 2;
			this.ctlCancelButton.Text = "キャンセル";
			this.ctlCancelButton.UseVisualStyleBackColor = true;
			this.ctlCancelButton.Click += new System.EventHandler(this.ctlCancelButton_Click);
			// 
			// fUProgressDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 105);
			this.Controls.Add(this.ctlCancelButton);
			this.Controls.Add(this.ctlProgressBar);
			this.Controls.Add(this.ctlCommentLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fUProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
