/*
 * A PictureBox-based editor that draws an int array as a filled waveform, with a time scale, a red
 * marker, a translucent selection band and orange connection lines, and lets the user scroll it
 * horizontally. Pixels map to data indices at 4 px per index, offset by the scroll position times
 * a resolution factor that shrinks the scroll range for long arrays. Mouse presses choose an
 * EditMode, and later moves and the release turn the pointer position into an index that is passed
 * out through the Play, Start, Stop and Separate events. The control never moves its own selection
 * or marker; the host must call SetSelection or Marker. Call SetData first, since most drawing and
 * scrolling does nothing or uses defaults while the data is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using MusicExtractor.Properties;

namespace MusicExtractor
{
    /// <summary>
    /// Carries one data index derived from a pointer position; used by the play, start, stop,
    /// separate and add events.
    /// </summary>
    public delegate void ClickIndexEventHandler(Object sender, ClickIndexEventArgs e);

    /// <summary>
    /// Reports the visible window as a first index and an index count; raised after a user scroll
    /// or a resize.
    /// </summary>
    public delegate void DisplayIndexEventHandler(Object sender, DisplayIndexEventArgs e);

    /// <summary>
    /// 波形表示エディタ
    /// </summary>
    public class uCVolumeMap : PictureBox
    {
        // 描画用定数
        private const int k_labalSpace = 48; // 時刻表示分の余白を空ける。
        /// <summary>
        /// Pixels per data index on the X axis; every index-to-pixel and pixel-to-index conversion
        /// uses it, so index 25 in view is drawn at x = 100.
        /// </summary>
        private const int k_tickSpace = 4; // 目盛り間の間隔
        /// <summary>
        /// Every 20th index gets a full-height line and a time label; labels show index / 10
        /// seconds, so they are 2 s apart.
        /// </summary>
        private const int k_tickLabelSpace = 20; // 時刻表示する目盛りの間隔
        /// <summary>
        /// Also the divisor that turns an index into label seconds, with integer division: index 35
        /// is shown as 3 s.
        /// </summary>
        private const int k_tickLabelSubSpace = 10; // 目盛りの区分線を表示する間隔
        /// <summary>
        /// Subtracted on both sides for the display width, and once as the X offset in
        /// GetIndexFromLocation.
        /// </summary>
        private const int k_borderWidth = 1; // 枠の幅
        /// <summary>
        /// Reserved below the drawing area even while the scroll bar is hidden.
        /// </summary>
        private const int k_scrollBarHeight = 18; // スクロールバーの高さ
        /// <summary>
        /// Divided by the resolution before use, so with a resolution of 2 an arrow click moves 5
        /// scroll units, which is 10 indices.
        /// </summary>
        private const int k_scrollSmallChange = 10; // スクロールバーの小変化量
        /// <summary>
        /// Also added to the scroll range in GetScrollRange so the user can scroll to the end of
        /// the data.
        /// </summary>
        private const int k_scrollLargeChange = 100; // スクロールバーの大変化量
        /// <summary>
        /// Hit zone around a selection end: loc must lie in [end - 2, end + 2), so for m_start =
        /// 100 the indices 98 to 101 grab it.
        /// </summary>
        private const int k_senseRange = 2; // マウスセンス範囲

        // 事件
        public event ClickIndexEventHandler PlayIndex;

        /// <summary>
        /// Raised while dragging a selection start and on release, and from the context menu; the
        /// host is expected to move the selection itself.
        /// </summary>
        public event ClickIndexEventHandler StartIndex;

        /// <summary>
        /// Same as StartIndex but for the selection end.
        /// </summary>
        public event ClickIndexEventHandler StopIndex;

        /// <summary>
        /// Raised on release of a Shift+left drag that began inside the selection, with the release
        /// index, not the press index.
        /// </summary>
        public event ClickIndexEventHandler SeparateIndex;

        /// <summary>
        /// Raised only from the context menu, with the index under the last mouse press.
        /// </summary>
        public event ClickIndexEventHandler AddIndex;

        /// <summary>
        /// Raised only from HandleScroll and the resize handler; scrolling done in code does not
        /// raise it.
        /// </summary>
        public event DisplayIndexEventHandler DisplayIndex;

        // 下部スクロールバー
        private HScrollBar m_hScrollBar;

        // メニュー表示用データ
        private int m_lastClick;

        // 最大ボリューム
        private int m_maxDB = -96;

        // ウェーブデータ
        private int[] m_data;

        // 選択範囲
        private int m_start;

        // 選択範囲
        private int m_stop;

        // マーカー位置
        private int _marker;

        // 接続ポイント
        private int[] m_connectIndex;

        // 編集状態
        private enum EditMode
        {
            /// <summary>
            /// Idle; mouse moves only update the cursor shape.
            /// </summary>
            None,
            /// <summary>
            /// Left drag outside the selection ends; every move and the release raise PlayIndex.
            /// </summary>
            PlaySound,
            /// <summary>
            /// Dragging the selection start; moves also scroll the view to follow the pointer.
            /// </summary>
            StartSelection,
            /// <summary>
            /// Dragging the selection end.
            /// </summary>
            StopSelection,
            /// <summary>
            /// Shift+left press inside the selection; acts only on release.
            /// </summary>
            SeparateSpan
        }
        ;

        // 編集状態
        private EditMode m_editMode;

        // デザイナ用
        private IContainer components;
        /// <summary>
        /// Assigned as the control's ContextMenuStrip, so a right click opens it; its items use the
        /// X recorded in m_lastClick.
        /// </summary>
        private ContextMenuStrip cptEditorContextMenuStrip;
        private ToolStripMenuItem cptStopTimeToolStripMenuItem;
        private ToolStripMenuItem cptStartTimeToolStripMenuItem;
        private ToolStripSeparator cptToolStripSeparator1;
        private ToolStripMenuItem cptAddListToolStripMenuItem;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public uCVolumeMap()
        {
            // Runs first so the context menu and the Resize handler exist before the scroll bar is
            // added.
            InitializeComponent();

            m_hScrollBar = new HScrollBar();
            // Docking to the bottom makes the Location and Size set below take no effect in
            // layout.
            m_hScrollBar.Dock = DockStyle.Bottom;
            m_hScrollBar.Location = new Point(k_borderWidth, GetDisplayHeight() + k_borderWidth);
            m_hScrollBar.Size = new Size(Width - k_borderWidth * 2, k_scrollBarHeight);
            // Hidden until DisplayScrollBars finds the map wider than the display.
            m_hScrollBar.Visible = false;
            m_hScrollBar.Cursor = Cursors.Default;
            m_hScrollBar.Scroll += new ScrollEventHandler(HandleScroll);
            Controls.Add(m_hScrollBar);

            // スクロールバーの表示
            DisplayScrollBars();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~uCVolumeMap()
        {
            // Detaches the scroll handler and removes the bar when the object is finalized.
            m_hScrollBar.Scroll -= new ScrollEventHandler(HandleScroll);
            Controls.Remove(m_hScrollBar);
        }

        private void DisplayScrollBars()
        {
            // With no data the map width is 0, so the bar shows only if the display width is 0 or
            // less; 100 indices give 400 px, which shows the bar on a 400 px display.
            m_hScrollBar.Visible = GetDisplayWidth() <= GetMapWidth();
            m_hScrollBar.Minimum = 0;
            m_hScrollBar.Maximum = GetScrollRange();
            // Resolution 1 gives 10 and 100; resolution 2 gives 5 and 50 scroll units, still 10
            // and 100 indices.
            m_hScrollBar.SmallChange = k_scrollSmallChange / GetResolution();
            m_hScrollBar.LargeChange = k_scrollLargeChange / GetResolution();
        }

        /// <summary>
        /// スクロール範囲
        /// </summary>
        /// <returns></returns>
        private int GetScrollRange()
        {
            if (m_data != null)
            {
                // A scroll bar's user-reachable top is Maximum - LargeChange + 1, so the +100 here
                // cancels the LargeChange loss. With 1000 items, 100 visible and resolution 1:
                // Maximum = 1000, reachable top = 901, showing 901 to 1000 with drawing clamped to
                // 999.
                return (m_data.Length + k_scrollLargeChange - GetIndexWidth() - 1) / GetResolution() + 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 描画できる全体の幅
        /// </summary>
        /// <returns></returns>
        private int GetMapWidth()
        {
            if (m_data != null)
            {
                // Full waveform width in pixels, compared against the display width to decide
                // scroll bar visibility.
                return m_data.Length * k_tickSpace;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// インデックスの解像度（全体）
        /// index * GetResolution = 実際のIndex
        /// </summary>
        /// <returns></returns>
        private int GetResolution()
        {
            if (m_data != null)
            {
                // Keeps the scroll bar near 65535 units or fewer: 65535 items give 1, 65536 give
                // 2, 200000 give 4, so each scroll unit stands for 4 indices.
                return (m_data.Length - 1) / UInt16.MaxValue + 1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// ディスプレイの横幅
        /// </summary>
        /// <returns></returns>
        private int GetDisplayWidth()
        {
            // Client width without the two border pixels; it includes the area under a vertical
            // overhang but not the scroll bar.
            return Width - k_borderWidth * 2;
        }

        /// <summary>
        /// ディスプレイの縦幅
        /// </summary>
        /// <returns></returns>
        private int GetDisplayHeight()
        {
            // Height minus the scroll bar and both borders; callers add one border back to get the
            // bottom Y.
            return Height - k_scrollBarHeight - (k_borderWidth * 2);
        }

        /// <summary>
        /// 描画インデックスの先頭
        /// </summary>
        /// <returns></returns>
        public int GetIndexStart()
        {
            // A scroll value of 30 at resolution 4 puts index 120 at the left edge.
            return m_hScrollBar.Value * GetResolution();
        }

        /// <summary>
        /// 描画インデックスの幅
        /// </summary>
        /// <returns></returns>
        public int GetIndexWidth()
        {
            // Number of tick positions that fit, counting both ends: a 400 px display gives (400 -
            // 1) / 4 + 1 = 100 indices.
            int tempTotalDisplay = (GetDisplayWidth() - k_borderWidth) / k_tickSpace + 1;

            if (m_data != null)
            {
                // Capped at the data length so short data does not report an empty tail as
                // visible.
                if (tempTotalDisplay >= m_data.Length)
                {
                    return m_data.Length;
                }
                else
                {
                    return tempTotalDisplay;
                }
            }
            else
            {
                return tempTotalDisplay;
            }
        }

        /// <summary>
        /// Dataの設定
        /// </summary>
        /// <param name="data"></param>
        public void SetData(int[] data)
        {
            // Passing null clears the data but skips the scroll bar update and repaint below, so
            // the old picture stays until the next paint.
            m_data = data;

            if (m_data != null)
            {
                // 最大 db の検索
                m_maxDB = m_data[0];
                // Keeps the smallest value, seeded from element 0, so a non-null array needs at
                // least one element. Heights are drawn as value / m_maxDB, which puts the smallest
                // value at the baseline.
                for (int i = 0; i < m_data.Length; i++)
                {
                    m_maxDB = Math.Min(m_maxDB, m_data[i]);
                }

                // スクロールバーの表示・非表示
                DisplayScrollBars();

                // 再表示
                Invalidate();
            }
        }

        /// <summary>
        /// 切り出し範囲の変更
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        public void SetSelection(int start, int stop)
        {
            // Stores the values as given; a start and stop both 0 mean no selection to
            // IsSelection.
            m_start = start;
            m_stop = stop;
            Invalidate();
        }

        /// <summary>
        /// 接続ポイントの設定
        /// </summary>
        /// <param name="connectIndex"></param>
        public void SetConnectIndex(int[] connectIndex)
        {
            // Does not repaint; the new points appear on the next paint.
            m_connectIndex = connectIndex;
        }

        public int Marker
        {
            get { return _marker; }

            set
            {
                // A marker of 0 or outside the view is stored but not drawn; see DrawCursor.
                _marker = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 指定された Index が表示状態かどうか
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool CanLookIndex(int index)
        {
            // The quarter margin is added to the left only: with start 0 and width 100, space =
            // 25, start = 25, stop = 100, so indices 26 to 99 return true.
            int space = GetIndexWidth() / 4;
            int start = GetIndexStart() + space;
            int stop = start + GetIndexWidth() - space;

            return ((start < index) && (stop > index));
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // 描画処理
            DrawWave(pe.Graphics);
            // The marker is drawn after the wave so it stays visible over the fill.
            DrawCursor(pe.Graphics);
            // The selection band is translucent, so drawing it after the wave tints the wave
            // instead of hiding it.
            DrawSelection(pe.Graphics);
            // Connection lines are drawn last among the custom layers so they lie on top of the
            // selection tint.
            DrawConnectIndex(pe.Graphics);

            // The base paint runs afterwards, so a PictureBox Image or Paint handlers would draw
            // over these layers.
            base.OnPaint(pe);
        }

        /// <summary>
        /// ウェーブの目盛り描画
        /// </summary>
        /// <param name="g"></param>
        private void DrawTick(Graphics g)
        {
            if (m_data != null)
            {
                // Only the visible window gets ticks; the loop runs one past the width so the
                // right edge also gets a line.
                int indexStart = GetIndexStart();
                int indexStop = indexStart + GetIndexWidth();
                int displayHeight = GetDisplayHeight() + k_borderWidth;
                int displayWidth = GetDisplayWidth() + k_borderWidth;

                // 時間表示部の背景
                g.FillRectangle(SystemBrushes.ControlLightLight,
                    0,
                    displayHeight - k_labalSpace, (indexStop - indexStart) * k_tickSpace, displayHeight);

                System.Drawing.Pen tickPen = SystemPens.ControlDark;
                System.Drawing.Pen tickEndPen = SystemPens.ControlDarkDark;

                // Index i is drawn at (i - indexStart) * 4 px, so ticks stay tied to data indices
                // while scrolling.
                for (int i = indexStart; i <= indexStop; i++)
                {
                    int dispIndex = i - indexStart;
                    // Checked before the 10-step case, so multiples of 20 get a label rather than
                    // a plain subdivision line.
                    if (i % k_tickLabelSpace == 0)
                    {
                        // 時間表示
                        g.DrawLine(tickEndPen, dispIndex * k_tickSpace, 0, dispIndex * k_tickSpace, displayHeight);

                        // Integer division: index 40 gives 4 s and is shown as 00:00:04.
                        System.TimeSpan time = TimeSpan.FromSeconds(i / k_tickLabelSubSpace);
                        string timeLabel = time.ToString();

                        // Placed 2 px inside the tick, at the top of the label band at the bottom
                        // of the display.
                        Point locPoint = new Point(dispIndex * k_tickSpace + 2, displayHeight - k_labalSpace + 2);
                        g.DrawString(timeLabel, Font, SystemBrushes.ControlText, locPoint);
                    }
                    else if (i % k_tickLabelSubSpace == 0)
                    {
                        // 区分線
                        g.DrawLine(tickEndPen, dispIndex * k_tickSpace, 0, dispIndex * k_tickSpace, displayHeight - k_labalSpace);
                    }
                    else
                    {
                        // 普通の目盛り線
                        g.DrawLine(tickPen, dispIndex * k_tickSpace, 0, dispIndex * k_tickSpace, displayHeight - k_labalSpace);
                    }
                }

                // 時間表示と表示部分を分ける線の書き込み
                g.DrawLine(tickEndPen, 0, displayHeight - k_labalSpace, displayWidth, displayHeight - k_labalSpace);
            }
        }

        /// <summary>
        /// ウェーブの表示
        /// </summary>
        /// <param name="g"></param>
        private void DrawWave(Graphics g)
        {
            if (m_data != null)
            {
                // 表示するインデックス誰
                int idxStart = GetIndexStart();
                int idxStop = idxStart + GetIndexWidth();
                if (m_data != null)
                {
                    // Clamped to the last element; otherwise reading m_data[i] at the end of the
                    // data would go out of range.
                    idxStop = idxStop < m_data.Length - 1 ? idxStop : m_data.Length - 1;
                }

                // ディスプレイの高さ
                int dispHeight = GetDisplayHeight() + k_borderWidth;

                // データ部分の作成
                // データ部分の上縁部分をこのオブジェクトで作る
                Point[] locPoint = new Point[idxStop - idxStart + 1];
                for (int i = idxStart; i <= idxStop; i++)
                {
                    locPoint[i - idxStart].X = (i - idxStart) * k_tickSpace;
                    // Scales by value / m_maxDB over the area above the label band: a 200 px
                    // display height gives 152 px, so with m_maxDB = -96 a value of -48 maps to y
                    // = 76 and a value of 0 to the top.
                    locPoint[i - idxStart].Y = m_data[i] * (dispHeight - k_labalSpace) / m_maxDB;
                }

                // データ部分の作成
                // 上のオブジェクトから枠部分を含めた範囲を作る
                Point[] locPointSelect = new Point[locPoint.Length + 2];
                for (int i = 0; i < locPoint.Length; i++)
                {
                    // Points shift up one slot to make room for the two baseline corners that
                    // close the polygon.
                    locPointSelect[i + 1] = locPoint[i];
                }

                // 頂点の追加
                locPointSelect[0].X = 0;
                // The left corner sits on the baseline at x = 0, so the fill reaches down to the
                // label band.
                locPointSelect[0].Y = dispHeight - k_labalSpace;
                // The right corner uses the full view width, not the clamped data end, so at the
                // end of the data the fill slopes down to the right edge.
                locPointSelect[locPointSelect.Length - 1].X = GetIndexWidth() * k_tickSpace;
                locPointSelect[locPointSelect.Length - 1].Y = dispHeight - k_labalSpace;

                // 影のためのオブジェクト作成
                Point[] locPointShadow = new Point[locPointSelect.Length];

                for (int i = 1; i < locPointShadow.Length - 1; i++)
                {
                    // 右上に動かす
                    locPointShadow[i].X = locPointSelect[i].X + (k_tickSpace * 3 / 2);
                    // Interior points move 6 px right and 6 px up (4 * 3 / 2), so the blue copy
                    // shows along the upper-right edge of the light fill.
                    locPointShadow[i].Y = locPointSelect[i].Y - (k_tickSpace * 3 / 2);
                }

                //始点と終点は動かさない
                locPointShadow[0].X = locPointSelect[0].X;
                locPointShadow[0].Y = locPointSelect[0].Y;
                locPointShadow[locPointShadow.Length - 1].X = locPointSelect[locPointShadow.Length - 1].X;
                locPointShadow[locPointShadow.Length - 1].Y = locPointSelect[locPointShadow.Length - 1].Y;

                // オブジェクトの描画
                g.FillPolygon(Brushes.Blue, locPointShadow);
                // Drawn after the blue shadow so only the offset edge of the shadow remains
                // visible.
                g.FillPolygon(Brushes.SkyBlue, locPointSelect);

                // 目盛りの描画
                DrawTick(g);

                // ウェーブの上縁のみをペンで書き込む
                g.DrawLines(SystemPens.ControlText, locPoint);
            }
        }

        /// <summary>
        /// マーカーの表示
        /// </summary>
        /// <param name="g"></param>
        private void DrawCursor(Graphics g)
        {
            // 表示するインデックス誰
            int idxStart = GetIndexStart();
            int idxStop = idxStart + GetIndexWidth();
            if (m_data != null)
            {
                idxStop = idxStop < m_data.Length - 1 ? idxStop : m_data.Length - 1;
            }

            // カーソル
            if (m_data != null && _marker > 0 && _marker >= idxStart && _marker <= idxStop)
            {
                // Bottom of the drawing area; the vertical red stroke runs only through the label
                // band.
                int displayHeight = GetDisplayHeight() + k_borderWidth;
                int locIndex = (_marker - idxStart) * k_tickSpace;
                g.DrawLine(Pens.Red, locIndex, displayHeight - k_labalSpace, locIndex, displayHeight);

                // Same scaling as DrawWave, so the small red cross sits on the wave outline at the
                // marker index.
                int locData = m_data[_marker] * (displayHeight - k_labalSpace) / m_maxDB;
                g.DrawLine(Pens.Red, locIndex - 3, locData, locIndex + 3, locData);
                g.DrawLine(Pens.Red, locIndex, locData - 3, locIndex, locData + 3);
            }
        }

        /// <summary>
        /// 選択範囲の表示
        /// </summary>
        /// <param name="g"></param>
        private void DrawSelection(Graphics g)
        {
            // Drawn whenever either end is non-zero, even if the range is off screen; Graphics
            // clips anything outside the control.
            if (IsSelection())
            {
                int idxStart = GetIndexStart();
                int displayHeight = GetDisplayHeight() + k_borderWidth;
                // Ends are converted with the same 4 px per index as the wave; they may be
                // negative when scrolled past.
                int dispStart = (m_start - idxStart) * k_tickSpace;
                int dispStop = (m_stop - idxStart) * k_tickSpace;

                // 背景エリア
                Brush seleBrush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight));
                // The +1 makes the band one pixel wide even when start equals stop.
                g.FillRectangle(seleBrush, dispStart, 0, dispStop - dispStart + 1, displayHeight);
                seleBrush.Dispose();
            }
        }

        /// <summary>
        /// ここでつながっている境界線を引く
        /// </summary>
        /// <param name="g"></param>
        private void DrawConnectIndex(Graphics g)
        {
            // 接続ポイントは描画範囲にあるか
            int idxStart = GetIndexStart();
            int idxStop = idxStart + GetIndexWidth();

            // Needs data too, because the visible end is clamped to the last element.
            if (m_connectIndex != null && m_data != null)
            {
                idxStop = idxStop < m_data.Length - 1 ? idxStop : m_data.Length - 1;

                for (int i = 0; i < m_connectIndex.Length; i++)
                {
                    // Indices outside the visible window are skipped.
                    if (m_connectIndex[i] >= idxStart && m_connectIndex[i] <= idxStop)
                    {
                        int displayHeight = GetDisplayHeight() + k_borderWidth;
                        int locIndex = (m_connectIndex[i] - idxStart) * k_tickSpace;
                        // A 2 px orange pen is created and disposed for each visible line.
                        using (Pen connectPen = new Pen(Color.Orange, 2))
                        {
                            g.DrawLine(connectPen, locIndex, 0, locIndex, displayHeight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// マーカーが中心となるように表示にする
        /// </summary>
        /// <param name="index"></param>
        public void SetCenterForScroll(int index)
        {
            if (m_data != null)
            {
                // マーカーが左端から Width / 2 のところ
                int idxStart = index - GetIndexWidth() / 2;
                // Clamped at 0 so a marker near the start leaves the view at the left edge.
                idxStart = idxStart >= 0 ? idxStart : 0;
                int idxMax = m_data.Length + k_scrollLargeChange - GetIndexWidth();
                // May go past the user-reachable scroll top, leaving up to 100 empty indices on
                // the right. With 1000 items and 100 visible, index 990 gives start 940.
                idxStart = idxStart < idxMax ? idxStart : idxMax;
                // Setting Value in code does not raise Scroll, so DisplayIndex is not fired here.
                m_hScrollBar.Value = idxStart / GetResolution();

                Invalidate();
            }
        }

        /// <summary>
        /// マーカーをドラッグしたときに表示を左右に送る
        /// </summary>
        /// <param name="index"></param>
        public void SetDragForScroll(int index)
        {
            // Reads m_data without a null check below, so it relies on data having been set.
            int idxStart = GetIndexStart();
            int idxStop = idxStart + GetIndexWidth();

            // Left of the view: scroll so the index becomes the left edge.
            if (index < idxStart)
            {
                m_hScrollBar.Value = index / GetResolution();
            }
            else if (index > idxStop)
            {
                // Same upper limit as SetCenterForScroll.
                int idxMax = m_data.Length + k_scrollLargeChange - GetIndexWidth();
                if (index - GetIndexWidth() > idxMax)
                {
                    m_hScrollBar.Value = idxMax / GetResolution();
                }
                else
                {
                    // Right of the view: the index becomes the right edge. Start 0, width 100 and
                    // index 130 give a scroll value of 30.
                    m_hScrollBar.Value = (index - GetIndexWidth()) / GetResolution();
                }
            }

            // Repaints even when the index was already in view.
            Invalidate();
        }

        /// <summary>
        /// マウス押下
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //ポップアップ用の記録
            m_lastClick = e.X;

            // ドラッグ状態
            if (e.Button == MouseButtons.Left)
            {
                int displayHeight = GetDisplayHeight() + k_borderWidth;

                // シフト+左ドラッグは範囲の抜き取り
                if (ModifierKeys == Keys.Shift)
                {
                    // Shift is compared exactly, so Ctrl+Shift or Alt+Shift falls through to
                    // neither branch and leaves the mode None.
                    int loc = GetIndexFromLocation(e.X);
                    if ((m_start < loc) && (m_stop > loc))
                    {
                        // Only a press strictly inside the selection starts the cut; the index is
                        // taken on release.
                        m_editMode = EditMode.SeparateSpan; // 切り取りモード
                        Cursor = new Cursor(new System.IO.MemoryStream(Resources.CursorShears));
                    }
                    // 左ドラッグは音楽の再生処理
                }
                else
                {
                    // 選択範囲あり？
                    if (IsSelection())
                    {
                        // 開始点と終点判定はマウス位置の前後 k_senseRange
                        int loc = GetIndexFromLocation(e.X);

                        // The start is tested first, so when both ends are within reach the start
                        // wins.
                        if ((m_start - k_senseRange <= loc) && (m_start + k_senseRange > loc))
                        {
                            Cursor = Cursors.VSplit;
                            m_editMode = EditMode.StartSelection;
                        }
                        else if ((m_stop - k_senseRange <= loc) && (m_stop + k_senseRange > loc))
                        {
                            Cursor = Cursors.VSplit;
                            m_editMode = EditMode.StopSelection;
                        }
                        else
                        {
                            // A press away from both ends only sets the mode; the first PlayIndex
                            // comes on the next move or on release.
                            m_editMode = EditMode.PlaySound;
                            Cursor = new Cursor(new System.IO.MemoryStream(Resources.CursorPlay));
                        }
                    }
                    else
                    {
                        m_editMode = EditMode.PlaySound;
                        Cursor = new Cursor(new System.IO.MemoryStream(Resources.CursorPlay));
                    }
                }
            }

            // Right and middle presses only record m_lastClick, for the context menu.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// マウス移動
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            int loc = 0;
            int displayHeight = GetDisplayHeight() + k_borderWidth;

            // SeparateSpan has no case here, so nothing happens during a cut drag.
            switch (m_editMode)
            {
                case EditMode.None:
                    // カーソルの形状の変更
                    if (IsSelection())
                    {
                        // Mirrors the OnMouseDown tests so the cursor shape previews what a press
                        // would do.
                        loc = GetIndexFromLocation(e.X);

                        if ((m_start - k_senseRange <= loc) &&
                            (m_start + k_senseRange > loc))
                        {
                            Cursor = Cursors.VSplit;
                        }
                        else if ((m_stop - k_senseRange <= loc) &&
                            (m_stop + k_senseRange > loc))
                        {
                            Cursor = Cursors.VSplit;
                        }
                        else if ((ModifierKeys == Keys.Shift) && (m_start < loc) && (m_stop > loc))
                        {
                            Cursor = new Cursor(new System.IO.MemoryStream(Resources.CursorShears));
                        }
                        else
                        {
                            Cursor = new Cursor(new System.IO.MemoryStream(Resources.CursorPlay));
                        }
                    }
                    else
                    {
                        Cursor = new Cursor(new System.IO.MemoryStream(Resources.CursorPlay));
                    }
                    break;

                case EditMode.PlaySound:
                    // 音を鳴らす
                    if (PlayIndex != null)
                    {
                        // Fires on every move while the left button is held, giving scrub
                        // playback.
                        ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(e.X));
                        PlayIndex(this, args);
                    }
                    break;

                case EditMode.StartSelection:
                    // 範囲の開始を変える
                    if (StartIndex != null)
                    {
                        // Scrolls first so the view follows a drag past either edge; the index is
                        // then recomputed against the new scroll position.
                        SetDragForScroll(GetIndexFromLocation(e.X));

                        ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(e.X));
                        StartIndex(this, args);
                        // Refresh repaints at once, so a selection the handler sets through
                        // SetSelection is drawn during the drag.
                        Refresh();
                    }
                    break;

                case EditMode.StopSelection:
                    // 範囲の終了を変える
                    if (StopIndex != null)
                    {
                        SetDragForScroll(GetIndexFromLocation(e.X));

                        ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(e.X));
                        StopIndex(this, args);
                        Refresh();
                    }
                    break;
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// マウスアップ
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Each mode sends one last event with the release position, because moves may not have
            // reached the final spot.
            switch (m_editMode)
            {
                case EditMode.PlaySound:
                    // 音を鳴らす
                    if (PlayIndex != null)
                    {
                        ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(e.X));
                        PlayIndex(this, args);
                    }
                    break;

                case EditMode.StartSelection:
                    // 範囲の開始を変える
                    if (StartIndex != null)
                    {
                        ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(e.X));
                        StartIndex(this, args);
                    }
                    break;

                case EditMode.StopSelection:
                    // 範囲の終了を変える
                    if (StopIndex != null)
                    {
                        ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(e.X));
                        StopIndex(this, args);
                    }
                    break;

                case EditMode.SeparateSpan:
                    // 範囲の切り出し
                    if (SeparateIndex != null)
                    {
                        // The handler receives only the release index; the press position is not
                        // passed on.
                        ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(e.X));
                        SeparateIndex(this, args);
                    }
                    break;
            }

            // Always back to idle with the default cursor, whatever the mode or button.
            m_editMode = EditMode.None;
            Cursor = Cursors.Default;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// ディスプレイ座標からインデックスの計算
        /// </summary>
        /// <param name="loc"></param>
        /// <returns></returns>
        private int GetIndexFromLocation(int loc)
        {
            // Subtracts the border, then divides by 4 px: with start 200 and x = 41 the index is
            // 210. Integer division rounds toward zero, so x = 0 also gives 200.
            int index = GetIndexStart() + (loc - k_borderWidth) / k_tickSpace;

            // Only the lower bound is clamped; x past the end of the data gives an index beyond
            // the data length.
            if (index >= 0)
            {
                return index;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 有効な選択範囲があるか
        /// </summary>
        /// <returns></returns>
        private bool IsSelection()
        {
            // Zero on both ends means no selection, so a selection of exactly 0 to 0 cannot be
            // told apart from none.
            return (m_start != 0) || (m_stop != 0);
        }

        /// <summary>
        /// ポップアップメニュー開始時点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cptStartTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // m_lastClick is the X of the right press that opened the menu, converted with the
            // current scroll position.
            if (StartIndex != null)
            {
                ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(m_lastClick));
                StartIndex(this, args);
                // Cleared only when a handler ran; with no handler the old X remains.
                m_lastClick = 0;
            }
        }

        /// <summary>
        /// ポップアップメニュー終了時点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cptStopTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (StopIndex != null)
            {
                ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(m_lastClick));
                StopIndex(this, args);
                m_lastClick = 0;
            }
        }

        /// <summary>
        /// ポップアップメニューリストの追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cptAddListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AddIndex != null)
            {
                ClickIndexEventArgs args = new ClickIndexEventArgs(GetIndexFromLocation(m_lastClick));
                AddIndex(this, args);
                m_lastClick = 0;
            }
        }

        /// <summary>
        /// スクロールバー変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="se"></param>
        private void HandleScroll(object sender, ScrollEventArgs se)
        {
            // Runs only for user scrolling, telling the host which window is now visible.
            if (DisplayIndex != null)
            {
                DisplayIndexEventArgs e = new DisplayIndexEventArgs(GetIndexStart(), GetIndexWidth());
                DisplayIndex(this, e);
            }

            // Invalidate queues the repaint, unlike the immediate Refresh used during drags.
            Invalidate();
        }

        /// <summary>
        /// リサイズされたときに
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uCVolumeMap_Resize(object sender, EventArgs e)
        {
            // A new width changes the visible index count, so the bar visibility and range must be
            // recomputed.
            DisplayScrollBars();

            // The host learns the new visible width even though the start index is unchanged.
            if (DisplayIndex != null)
            {
                DisplayIndexEventArgs Iargs = new DisplayIndexEventArgs(GetIndexStart(), GetIndexWidth());
                DisplayIndex(this, Iargs);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, so this releases it along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cptEditorContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cptStartTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cptStopTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cptToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cptAddListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cptEditorContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cptEditorContextMenuStrip
            // 
            this.cptEditorContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cptStartTimeToolStripMenuItem,
            this.cptStopTimeToolStripMenuItem,
            this.cptToolStripSeparator1,
            this.cptAddListToolStripMenuItem});
            this.cptEditorContextMenuStrip.Name = "cptEditorContextMenuStrip";
            this.cptEditorContextMenuStrip.Size = new System.Drawing.Size(185, 76);
            // 
            // cptStartTimeToolStripMenuItem
            // 
            this.cptStartTimeToolStripMenuItem.Name = "cptStartTimeToolStripMenuItem";
            this.cptStartTimeToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cptStartTimeToolStripMenuItem.Text = "開始時間に設定する";
            this.cptStartTimeToolStripMenuItem.Click += new System.EventHandler(this.cptStartTimeToolStripMenuItem_Click);
            // 
            // cptStopTimeToolStripMenuItem
            // 
            this.cptStopTimeToolStripMenuItem.Name = "cptStopTimeToolStripMenuItem";
            this.cptStopTimeToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cptStopTimeToolStripMenuItem.Text = "終了時間に設定する";
            this.cptStopTimeToolStripMenuItem.Click += new System.EventHandler(this.cptStopTimeToolStripMenuItem_Click);
            // 
            // cptToolStripSeparator1
            // 
            this.cptToolStripSeparator1.Name = "cptToolStripSeparator1";
            this.cptToolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // cptAddListToolStripMenuItem
            // 
            this.cptAddListToolStripMenuItem.Image = Resources.リストの追加;
            this.cptAddListToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cptAddListToolStripMenuItem.Name = "cptAddListToolStripMenuItem";
            this.cptAddListToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cptAddListToolStripMenuItem.Text = "リストの追加";
            this.cptAddListToolStripMenuItem.Click += new System.EventHandler(this.cptAddListToolStripMenuItem_Click);
            // 
            // uCVolumeMap
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ContextMenuStrip = this.cptEditorContextMenuStrip;
            this.Resize += new System.EventHandler(this.uCVolumeMap_Resize);
            this.cptEditorContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
