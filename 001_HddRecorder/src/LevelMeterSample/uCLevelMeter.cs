/*
 * A PictureBox-based control that paints an analog peak meter in decibels from -50 to 0. Assigning
 * Level clamps the value and invalidates the control, and the resulting OnPaint calls DrawMeter to
 * draw the coloured bands, ticks, needle, digital readout and scale numbers. GetAxis places every
 * point on the dial: meter angle 30 is the left end (-50 dB), 90 points straight up and 150 is the
 * right end (0 dB), so each dB spans 2.4 degrees.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LevelMeterSample
{
    /********************************************************************
    * レベルメータークラス
    ********************************************************************/
    public class uCLevelMeter : System.Windows.Forms.PictureBox
    {
        private System.ComponentModel.IContainer components;

        //レベル初期値
        private const int k_initLevel = -50;

        //レベル用格納変数
        private int _level = k_initLevel;
        
        /**************************************************
            *  コンストラクタ
            **************************************************/
        public uCLevelMeter()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /**************************************************
            *  Disposeメソッド
            **************************************************/
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /**************************************************
            *  コンポーネント デザイナ生成コード
            **************************************************/
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
			// 
			// uCLevelMeter
			// 
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
        }

        /**************************************************
            *  Paintイベント
            **************************************************/
        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawMeter(pe.Graphics);

            base.OnPaint(pe);
        }

        /**************************************************
            *  レベルプロパティ
            **************************************************/
        public int Level
        {
            set
            {
                // Clamped in two steps to the range -50..0: 5 becomes 0, -80 becomes -50, and -12
                // stays as it is.
                _level=Math.Min(value, 0);
                _level=Math.Max(_level, k_initLevel);
                this.Invalidate();
            }
            get
            {
                return _level;
            }
        }

        /**************************************************
            *  初期化関数
            **************************************************/
        public void Clear()
        {
            Level=k_initLevel;
        }

        /**************************************************
            *  メーター描画関数
            **************************************************/
        private void DrawMeter(Graphics g)
        {
            // The radius fits the dial into the control: a 200x100 control gives 70 (0.7 of the
            // height), and a 100x200 one gives 35 (0.7 of half the width).
            int lRadius=0;
            if(this.Height>this.Width)
                lRadius=(int)((double)this.Width*0.7/2.0);
            else
                lRadius=(int)((double)this.Height*0.7);
            
            int lSmallRadius=(int)((double)lRadius*0.8);
            // lSmallRadius is 0.8 of lRadius, and lLargeRadius sits a third of the way from
            // lRadius down to it; for lRadius 70 they are 56 and 65.
            int lLargeRadius=((lRadius*2)+lSmallRadius)/3;
            Point tCenter=new Point(this.Width/2,(this.Height+lRadius)/2);
            // The rectangle is inset for the 2-pixel peak outline drawn next, which appears only
            // while Level is -2 or higher, because Level is an integer.
            Rectangle tRect=new Rectangle(1,1,this.Width-4,this.Height-4);

            //ピーク警告表示
            if(Level>=-2.5)
                using(Pen tPeakPen=new Pen(Color.Red,2))
                    g.DrawRectangle(tPeakPen,tRect);

            //プルス|マイナスの割り当て
            Rectangle tPosiRect=new Rectangle(tCenter.X - lLargeRadius,tCenter.Y - lLargeRadius,lLargeRadius * 2,lLargeRadius * 2);
            // FillPie angles run clockwise from the right-hand horizontal, so negative sweeps go
            // upward. Red covers meter angles 144-150 (-2.5 to 0 dB), yellow 138-144 (-5 to -2.5)
            // and green 30-138 (-50 to -5).
            g.FillPie(Brushes.Red,tPosiRect,-30,-6);
            g.FillPie(Brushes.Yellow,tPosiRect,-36,-6);
            g.FillPie(Brushes.Green,tPosiRect,-42,-108);

            // Filling a wider, smaller pie with the background colour erases the inner part of the
            // bands, leaving a coloured ring between lSmallRadius and lLargeRadius.
            Rectangle tNegaRect=new Rectangle(tCenter.X - lSmallRadius, tCenter.Y - lSmallRadius, lSmallRadius * 2, lSmallRadius * 2);
            using(SolidBrush tBackBrush=new SolidBrush(this.BackColor))
                g.FillPie(tBackBrush,tNegaRect, -20,-140);

            //メーター目盛りの描画（角度は30～150ならば、-50~0）
            for(int i=30;i<=150;i+=6)
            {
                // There are 21 ticks, one every 6 degrees (2.5 dB). Those at multiples of 12
                // degrees from the start, every 5 dB, end at lLargeRadius, and the others run out
                // to lRadius.
                if((i-30)%12==0)
                    DrawTick(g, tCenter, lSmallRadius, lLargeRadius, i, SystemColors.ControlText);
                else
                    DrawTick(g, tCenter, lSmallRadius, lRadius, i, SystemColors.ControlText);
            }

            //アナログメーター針の描画（角度は30～150ならば、-50~0、Levelより計算可能）
            DrawAnalog(g, tCenter, lRadius, (Level+50)*120/50+30, SystemColors.HotTrack);

            //アナログメーター表示の針部分描画
            g.FillEllipse(SystemBrushes.HotTrack, tCenter.X - 8, tCenter.Y - 8, 16, 16);
            g.DrawEllipse(SystemPens.HotTrack,tCenter.X - 8, tCenter.Y - 8, 16, 16);

            //デジタル表示
            SizeF tSize = g.MeasureString(Level.ToString(), this.Font);
            g.DrawString(Level.ToString(), this.Font, SystemBrushes.ControlText, tCenter.X - tSize.Width / 2, tCenter.Y - lRadius / 2);
            string strText = "PEAK(dB)";
            tSize = g.MeasureString(strText,this.Font);
            g.DrawString(strText, this.Font, SystemBrushes.ControlText, tCenter.X - tSize.Width / 2, tCenter.Y - lRadius / 2 - tSize.Height);

            //メーター数値の描画（角度は30～150ならば、-50~0）
            for(int i=30;i<=150;i+=24)
            {
                // A step of 24 degrees labels every 10 dB: angles 30, 54, 78, 102, 126 and 150
                // give -50, -40, -30, -20, -10 and 0.
                int lValue=((i-30)/12)*5-50;
                tSize=g.MeasureString(lValue.ToString(),this.Font);
                Point tPoint=GetAxis(tCenter,i,lRadius);
                if(i<90)
                    g.DrawString(lValue.ToString(), this.Font, SystemBrushes.ControlText, tPoint.X - tSize.Width, tPoint.Y - tSize.Height);
                else if(i>90)
                    g.DrawString(lValue.ToString(), this.Font, SystemBrushes.ControlText, tPoint.X, tPoint.Y - tSize.Height);
                else
                    g.DrawString(lValue.ToString(), this.Font, SystemBrushes.ControlText, tPoint.X - tSize.Width / 2, tPoint.Y - tSize.Height);
            }
        }

        /**************************************************
            *  メーター目盛り描画関数
            **************************************************/
        private void DrawTick(Graphics g, Point in_tCenter, int in_lSmallRadius,int in_lLargeRadius, int in_lAngle, Color in_tColor)
        {
            Point tPoint1=GetAxis(in_tCenter,in_lAngle,in_lSmallRadius);
            Point tPoint2=GetAxis(in_tCenter,in_lAngle,in_lLargeRadius);
            using(Pen tPen=new Pen(in_tColor,2))
                g.DrawLine(tPen,tPoint1,tPoint2);
        }

        /**************************************************
            *  針路描画関数
            **************************************************/
        private void DrawAnalog(Graphics g, Point in_tCenter, int in_lRadius, int in_lAngle, Color in_tColor)
        {
            // Called with the angle (Level+50)*120/50+30 in integer arithmetic: -50 gives 30, -25
            // gives 90, 0 gives 150, and -49 gives 32 after truncation.
            Point tPoint=GetAxis(in_tCenter,in_lAngle,in_lRadius);
            using(Pen tPen=new Pen(in_tColor,2))
                g.DrawLine(tPen,in_tCenter,tPoint);
        }

        /**************************************************
            *  座標取得関数
            **************************************************/
        private Point GetAxis(Point in_tCenter, int in_lAngle, int in_lRadius)
        {
            int lx, ly;
            // Adding 180 degrees negates both cosine and sine, so small angles land on the left
            // and, with screen y growing downward, angles 0-180 point upward. For centre (100,
            // 85), radius 70 and angle 30, x = 100 - 60.6, which truncates to 39, and y = 85 - 35
            // = 50.
            lx = (int) (Math.Cos(Math.PI *(in_lAngle + 180)/180) * in_lRadius + in_tCenter.X);
            ly = (int) (Math.Sin(Math.PI* (in_lAngle + 180) / 180) * in_lRadius + in_tCenter.Y);
            return new Point(lx, ly);
        }
    }
}
