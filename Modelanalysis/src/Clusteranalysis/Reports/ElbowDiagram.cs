/*
 * Draws an elbow plot of column 5 of the hierarchical merge table in reverse row order. Values are
 * scaled down by 10 or by 100 when the largest one exceeds 100 or 1000. The constructor computes
 * the data points and the axis tick points once, in data units. Painting the inner panel maps
 * those points into the control's client area, inset by offset, through Point2D. It draws the axes
 * with tick marks and labels and then a blue line through the points.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Session.PlugIns;

using BaseUI.GUI;
using RemoteObjects.ObjectTree.Model;

using Modelanalysis.Clusteranalysis.Settings;

namespace Modelanalysis.Clusteranalysis.Reports
{
    class ElbowDiagram : PlugInFriendlyUserControl
    {
        private Rectangle PlotArea;
        private float xMin;
        private float xMax;
        private float yMin;
        private float yMax;

        private PointF[] pts;
        private PointF[] xAxisPts;
        private PointF[] yAxisPts;
        private System.ComponentModel.IContainer components;
        private Panel panelDiagram;
        private int offset = 25;

        public ElbowDiagram(HierarchicalReport parent, double[,] values, Settings.Settings settings) :
            base(parent)
        {
            InitializeComponent();

            double divi = 1;

            // The last row is taken as the largest value and rounded up. For example, 2345.2
            // becomes 2346, is divided by 100 to give 23.46, and gives ymax 23 after
            // Convert.ToInt32 rounds it.
            double max = Math.Ceiling(values[values.GetLength(0)-1,5]);
            

            if (max > 1000)
            {
                divi = 100;
            }

            else if (max > 100)
            {
                divi = 10;
            }
            max = max / divi;
             
            int ymax = Convert.ToInt32(max);

            xMin = -1;
            // A margin of one unit on each side: points lie at x = 1 to n inside the range -1 to
            // n+1.
            xMax = (float)values.GetLength(0)+1;
            yMin = -1;
            yMax = (float)max;
            
            pts = new PointF[values.GetLength(0)];
            xAxisPts = new PointF[values.GetLength(0)+1];
            // One y tick for each whole unit from 0 to ymax - 1.
            yAxisPts = new PointF[ymax];

            // Read backwards, so x = 1 shows the last row's value and x = n shows the first row's.
            int count2 = values.GetLength(0)-1;
            for (int i = 0; i < values.GetLength(0); i++)
            {
                double tmp2 = values[count2, 5]/divi;
                pts[i] = new PointF((float)i + 1, (float)tmp2);
                count2--;
            }

            for (int i = 0; i < xAxisPts.Length; i++)
            {
                xAxisPts[i] = new PointF((float)i, 0);
            }

            for (int i = 0; i < yAxisPts.Length; i++)
            {
                yAxisPts[i] = new PointF(0, (float)i);
            }

            //settings zu graphischen zeichnen
            this.BackColor = Color.White;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Maps data units linearly onto PlotArea, and flips y because screen y grows downward.
        /// With xMin -1, xMax 5 and a width of 600, x = 2 lands at PlotArea.X + 300. Points outside
        /// the range turn into NaN coordinates.
        /// </summary>
        private PointF Point2D(PointF ptf)
        {
            PointF p2d = new PointF();
            if (ptf.X < xMin || ptf.X > xMax || ptf.Y < yMin || ptf.Y > yMax)
            {
                ptf.X = float.NaN;
                ptf.Y = float.NaN;
            }
            p2d.X = PlotArea.X + (ptf.X - xMin) * PlotArea.Width / (xMax - xMin);
            p2d.Y = PlotArea.Bottom - (ptf.Y - yMin) * PlotArea.Height / (yMax - yMin);
            return p2d;
        }

        public void DrawXAxis(Graphics g, Font font)
        {    
            for (int i = 0; i < xAxisPts.Length; i++)
            {
                PointF ptsXAxisPts1 = xAxisPts[i];
                PointF ptsXAxisPts2 = xAxisPts[i];
                PointF ptsXAxisPtsSchrift = xAxisPts[i];

                ptsXAxisPts1.Y -= 0.5f;
                // Each dashed mark runs from half a unit below the axis up to yMax, and its label
                // sits one unit below the axis.
                ptsXAxisPts2.Y = (float)yMax;
                ptsXAxisPtsSchrift.Y -= 1;
                ptsXAxisPtsSchrift.X -= (float)0.1;

                Pen p = new Pen(Color.Black);
                p.DashStyle = DashStyle.Dash;
               
                g.DrawLine(p, Point2D(ptsXAxisPts1), Point2D(ptsXAxisPts2));//Beschriftungsstriche

                g.DrawString(xAxisPts[i].X.ToString(), font, Brushes.Black, Point2D(ptsXAxisPtsSchrift));
            }
            g.DrawLine(Pens.Black, Point2D(xAxisPts[0]), Point2D(xAxisPts[xAxisPts.Length - 1]));
        }

        public void DrawYAxis(Graphics g, Font font)
        {
            for (int i = 0; i < yAxisPts.Length; i++)
            {
                PointF ptsYAxisPts1 = yAxisPts[i];
                PointF ptsYAxisPts2 = yAxisPts[i];
                PointF ptsYAxisPtsSchrift = yAxisPts[i];

                // Short ticks reach 0.1 units on each side of the y axis, with labels half a unit
                // to the left.
                ptsYAxisPts1.X -= 0.1f;
                ptsYAxisPts2.X += 0.1f;
                ptsYAxisPtsSchrift.X -= 0.5f;
                ptsYAxisPtsSchrift.Y += 0.2f;

                g.DrawLine(Pens.Black, Point2D(ptsYAxisPts1), Point2D(ptsYAxisPts2));//Beschriftungsstriche

                g.DrawString(yAxisPts[i].Y.ToString(), font, Brushes.Black, Point2D(ptsYAxisPtsSchrift));

            }
            g.DrawLine(Pens.Black, Point2D(yAxisPts[0]), Point2D(yAxisPts[yAxisPts.Length - 1]));
        }

        private void DrawDiagram(Graphics g)
        {
                 for (int i = 1; i < pts.Length; i++)
	             {
			        g.DrawLine(Pens.Blue, Point2D(pts[i - 1]), Point2D(pts[i]));
	             }           
        }

        /// <summary>
        /// PlotArea is recomputed on each paint from the control's client rectangle, so Point2D
        /// must only be used after this. The axes are drawn first and the curve last, on top of
        /// them.
        /// </summary>
        private void panelDiagram_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Font font = new Font("Arial", 8);
            

            Rectangle rect = base.ClientRectangle;
            this.PlotArea = new Rectangle(rect.Location, rect.Size);
            this.PlotArea.Inflate(-offset, -offset);
       
 
            DrawXAxis(g, font);
            DrawYAxis(g, font);
            DrawDiagram(g);
            font.Dispose();
        }

        #region Component Designer generierter Code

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
            this.panelDiagram = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelDiagram
            // 
            this.panelDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDiagram.Location = new System.Drawing.Point(0, 0);
            this.panelDiagram.Name = "panelDiagram";
            this.panelDiagram.Size = new System.Drawing.Size(256, 256);
            this.panelDiagram.TabIndex = 0;
            this.panelDiagram.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDiagram_Paint);
            // 
            // ElbowDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDiagram);
            this.Name = "ElbowDiagram";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
