/*
 * PictureBox that draws an overview graph of an int series. Over it go range outlines, a selection
 * tint, a view indicator and connection markers, each mapped from data index to pixel by index *
 * Width / data length. Each setter stores its values, and all but SetConnectIndex invalidate so
 * OnPaint redraws. Nothing appears until SetData supplies data. Releasing the mouse converts the
 * pointer's X back to a data index and raises ShiftIndex when Shift is held, otherwise ClickIndex.
 */
namespace MusicExtractor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class uCGlobalVolumeMap : PictureBox
	{
		public event ClickIndexEventHandler ClickIndex;

		int[] m_data = null;

		/// <summary>
		/// Divisor for the vertical scale in DrawWave; -96 applies until SetData supplies another
		/// value.
		/// </summary>
		int m_maxDB = -96;

		int m_start = 0;

		int m_stop = 0;

		/// <summary>
		/// Flat pairs: elements 2k and 2k+1 are the start and end index of one range; m_adRange
		/// uses the same layout.
		/// </summary>
		int[] m_exRange = null;

		int[] m_adRange = null;

		public event ClickIndexEventHandler ShiftIndex;

		int m_left = 0;

		int m_width = 0;

		int[] m_connectIndex = null;

		private System.ComponentModel.IContainer components = null;

		public uCGlobalVolumeMap()
		{
			InitializeComponent();
		}

		public void SetData(int[] data, int maxDB)
		{
			m_data = data;
			m_maxDB = maxDB;
			this.Invalidate();
		}

		public void SetSelection(int start, int stop)
		{
			m_start = start;
			m_stop = stop;
			this.Invalidate();
		}

		public void SetRange(int[] exRange, int[] adRange)
		{
			m_exRange = exRange;
			m_adRange = adRange;
			this.Invalidate();
		}

		public void SetDisplayRange(int left, int width)
		{
			m_left = left;
			m_width = width;
			this.Invalidate();
		}

		public void SetConnectIndex(int[] connectIndex)
		{
			// No Invalidate here, so new markers appear at the next repaint that something else
			// triggers.
			m_connectIndex = connectIndex;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// Call order sets layering: wave at the bottom, then outlines, selection tint,
			// indicator, and connection lines on top.
			DrawWave(pe.Graphics);
			DrawRange(pe.Graphics);
			DrawSelection(pe.Graphics);
			DrawIndicator(pe.Graphics);
			DrawConnectIndex(pe.Graphics);
			base.OnPaint(pe);
		}

		private void DrawWave(Graphics g)
		{
			if (m_data != null)
			{
				Point[] points = new Point[m_data.Length];
				for (int i = 0; i < m_data.Length; i++)
				{
					points[i].X = i * this.Width / m_data.Length;
					// With Height 100 and maxDB -96, a value of -48 lands at Y 50 and 0 sits on
					// the top edge.
					points[i].Y = m_data[i] * this.Height / m_maxDB;
				}

				g.DrawLines(Pens.Blue, points);
			}
		}

		private void DrawSelection(Graphics g)
		{
			if (m_data != null)
			{
				// Start and stop both at 0 means there is no selection.
				if (m_start != 0 || m_stop != 0)
				{
					int left = m_start * this.Width / m_data.Length;
					int right = m_stop * this.Width / m_data.Length;
					Brush brush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight));
					// The +1 keeps a selection whose ends map to the same pixel at least one pixel
					// wide.
					g.FillRectangle(brush, left, 0, right - left + 1, this.Height);
					brush.Dispose();
				}
			}
		}

		private void DrawRange(Graphics g)
		{
			if (m_exRange != null && m_data != null)
			{
				for (int i = 0; i < m_exRange.Length; i += 2)
				{
					int left = m_exRange[i] * this.Width / m_data.Length;
					int right = m_exRange[i + 1] * this.Width / m_data.Length;
					Pen pen = Pens.Magenta;
					g.DrawRectangle(pen, left, 0, right - left + 1, this.Height - 3);
				}
			}

			if (m_adRange != null && m_data != null)
			{
				for (int i = 0; i < m_adRange.Length; i += 2)
				{
					int left = m_adRange[i] * this.Width / m_data.Length;
					int right = m_adRange[i + 1] * this.Width / m_data.Length;
					Pen pen = Pens.Green;
					g.DrawRectangle(pen, left, 0, right - left + 1, this.Height - 3);
				}
			}
		}

		private void DrawIndicator(Graphics g)
		{
			if (m_data != null && m_width > 0)
			{
				int left = m_left * this.Width / m_data.Length;
				// With 1000 data points and Width 500, m_left 200 and m_width 100 map to pixels
				// 100 to 150.
				int right = (m_left + m_width) * this.Width / m_data.Length;
				Brush brush = new SolidBrush(Color.FromArgb(128, Color.Red));
				g.FillRectangle(brush, left, 0, right - left + 1, this.Height - 3);
				brush.Dispose();
			}
		}

		private void DrawConnectIndex(Graphics g)
		{
			if (m_connectIndex != null && m_data != null)
			{
				for (int i = 0; i < m_connectIndex.Length; i++)
				{
					int x = m_connectIndex[i] * this.Width / m_data.Length;
					using (Pen pen = new Pen(Color.Orange, 2f))
					{
						g.DrawLine(pen, x, 0, x, this.Height - 3);
					}
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_data != null)
			{
				// Integer math inverts the drawing mapping: X 250 on a 500-pixel box over 1000
				// points gives index 500.
				int index = e.X * m_data.Length / this.Width;
				// Exact equality means Shift combined with another modifier goes to ClickIndex
				// instead.
				if (Control.ModifierKeys == Keys.Shift)
				{
					if (ShiftIndex != null)
					{
						ShiftIndex(this, new ClickIndexEventArgs(index));
					}
				}
				else
				{
					if (ClickIndex != null)
					{
						ClickIndex(this, new ClickIndexEventArgs(index));
					}
				}
			}
			base.OnMouseUp(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Every coordinate depends on Width and Height, so a size change forces a full redraw.
			this.Invalidate();
			base.OnResize(e);
		}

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
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.BackColor = System.Drawing.SystemColors.Window;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
