/*
 * Draws a dendrogram of a finished hierarchical clustering on a panel that fills the control. The
 * constructor orders the object names by replaying the merge rows of the result matrix. Each panel
 * paint then recomputes the plot rectangle, draws the merge-level axis, writes row numbers while
 * filling the name lookup array, draws brackets for the merge rows and hands the ordered names to
 * the clustering data. World coordinates run from -4 to 26 on x and from -1 to object count + 1.5
 * on y, and Point2D maps them to pixels.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Session.PlugIns;
using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.Utils;
using Modelanalysis.Clusteranalysis.DataStructures;

namespace Modelanalysis.Clusteranalysis.Reports
{
    public class DendrogrammContent : PlugInFriendlyUserControl
    {
        #region Komponenten

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelDiagram;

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
            this.panelDiagram.Size = new System.Drawing.Size(321, 274);
            this.panelDiagram.TabIndex = 0;
            this.panelDiagram.Paint += new System.Windows.Forms.PaintEventHandler(panelDiagram_Paint);
            // 
            // DendrogrammContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDiagram);
            this.Name = "DendrogrammContent";
            this.Size = new System.Drawing.Size(321, 274);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Margin in pixels taken off each side of the client area to get PlotArea.
        /// </summary>
        private int offset = 15;

        List<string> _objectsList;
        Settings.Settings _settings;
        Utils.ClusteringData _data;
        /// <summary>
        /// Names in plot order, with row i at index i; DrawYAxis fills it and DrawDiagram reads it,
        /// so the axis must be drawn first.
        /// </summary>
        string[] _objectSearchList;

        /// <summary>
        /// Reset on every panel paint and read by Point2D.
        /// </summary>
        private Rectangle PlotArea;
        private float xMin, xMax, yMin, yMax;
        private PointF[] xAxisPts;

        public DendrogrammContent(HierarchicalReport parent, Settings.Settings settings, ClusteringData data)
            : base((PlugInFriendlyForm)parent)
        {
            InitializeComponent();

            this._settings = settings;
            this._data = data;

            _objectsList = new List<string>();
            // This is the order in which objects appear on the y axis, so objects that are merged
            // sit next to each other.
            _objectsList = BuildSortedObjectList(_data.ResultSetMatrix, _data.ClusterObjects);
            _objectSearchList = new string[_objectsList.Count];

            //Min und Max-Werte für X- und Y-Achse initialisieren
            xMin = -4.0F; xMax = 26.0F;
            // Gives one world unit per object row plus headroom, so 10 objects give y from -1 to
            // 11.5.
            yMin = -1; yMax = (float)_data.ClusterObjects.Length + 1.5F;

            //Hilfsarray für X-Achse initialisieren
            xAxisPts = new PointF[27];
            // Tick positions 0 to 26 on the merge-level axis, onto which merge levels are scaled
            // into 0..25.
            for (int i = 0; i < xAxisPts.Length; i++)
            {
                xAxisPts[i] = new PointF(i, 0.0f);
            }

            this.BackColor = Color.White;
            // Redraws on resize, since every position scales with the client size.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)//Zeichenbereich initialisieren
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// konvertiert einen 'Welt'-Punkt in einen Bildschirm-Punkt
        /// </summary>
        /// <param name="ptf">Punkt in Weltkoordinaten</param>
        /// <returns>Punkt in Gerätekoordinaten</returns>
        private PointF Point2D(PointF ptf)
        {
            PointF pt = new PointF();

            // Points outside the world range map to NaN pixel coordinates instead of being
            // clamped.
            if (ptf.X < xMin || ptf.X > xMax || ptf.Y < yMin || ptf.Y > yMax)
            {
                ptf.X = Single.NaN;
                ptf.Y = Single.NaN;
            }

            // Linear mapping with y flipped so that larger values go up. With PlotArea at x 15 and
            // width 291, world x 0 maps to 15 + (0 + 4) * 291 / 30 = 53.8.
            pt.X = PlotArea.X + (ptf.X - xMin) * PlotArea.Width / (xMax - xMin);
            pt.Y = PlotArea.Bottom - (ptf.Y - yMin) * PlotArea.Height / (yMax - yMin);

            return pt;
        }
        /// <summary>
        /// zeichnet die Zeitachse
        /// </summary>
        /// <param name="g">Grafikobjekt</param>
        /// <param name="font">Schriftart</param>
        public void DrawXAxis(Graphics g, Font font)
        {
            //Zahlen und Striche auftragen, weniger stark auftragen
            for (int i = 0; i < xAxisPts.Length; i++)
            {
                // Each tick runs from y -0.5 to 0.5, and its label sits one unit below at x - 0.1
                // so that it starts just left of the tick.
                PointF pt1 = xAxisPts[i];
                PointF pt2 = xAxisPts[i];
                PointF der = xAxisPts[i];
                pt1.Y -= 0.5f;
                pt2.Y += 0.5f;
                der.Y -= 1.0f;
                der.X -= 0.1f;

                float rate = xAxisPts[i].X;

                g.DrawLine(Pens.Black, Point2D(pt1), Point2D(pt2));
                g.DrawString(rate.ToString(), font, Brushes.Black, Point2D(der));
            }

            // Baseline from 0 to 26 along y 0.
            g.DrawLine(Pens.Black, Point2D(xAxisPts[0]), Point2D(xAxisPts[xAxisPts.Length - 1]));
        }
        /// <summary>
        /// zeichnet die y-Achse mit den Objektnamen
        /// </summary>
        /// <param name="g">Grafikobejekt</param>
        /// <param name="font">Schriftart</param>
        private void DrawYAxis(Graphics g, Font font)
        {
            int i = 0;
            foreach (string objectName in _objectsList)
            {
                // Labels sit in the left margin at x -3.7, 0.4 above the bracket line of the same
                // row.
                PointF pt = new PointF(-3.7f, i + 1.8f);
                // Filled in the same order as the labels, so label i + 1 stands for the name at
                // index i.
                _objectSearchList[i] = objectName;


                string id = Convert.ToString(i + 1);
                g.DrawString(id, font, Brushes.Black, Point2D(pt));
                i++;
            }
        }
        /// <summary>
        /// Methode zum Zeichnen des Dendogramms
        /// </summary>
        /// <param name="g">Grafikobejekt</param>
        public void DrawDiagram(Graphics g)
        {
            // Each row of the result matrix is one merge: columns 1 and 2 hold object indices and
            // column 3 holds the merge level.
            double[,] array = _data.ResultSetMatrix;

            int firstObjectIndex = 0;
            int secondObjectIndex = 0;

            double maxDinstance = 0.0;

            // Similarity levels become 1 - value so that a larger value always means further
            // apart; the last row's level sets the scale.
            if (_settings.ClusterRateUsed.Equals("Ähnlichkeit"))
            {
                maxDinstance = 1.0 - array[array.GetLength(0) - 1, 3];
            }
            else
            {
                maxDinstance = array[array.GetLength(0) - 1, 3];
            }

            //alle Zeilen im Ergebnisarray abarbeiten
            for (int i = 0; i < array.GetLength(0); i++)
            {
                //Indizes der zu verbindenen Elemente auslesen
                int firstIndex = Convert.ToInt32(array[i, 1]);
                string firstObjectName = _data.ClusterObjects[firstIndex].ToString();
                
                int secondIndex = Convert.ToInt32(array[i, 2]);
                string secondObjectName = _data.ClusterObjects[secondIndex].ToString();

                double tempDistance = 0.0;

                if (_settings.ClusterRateUsed.Equals("Ähnlichkeit"))
                {
                    tempDistance = 1.0 - array[i, 3];
                }
                else
                {
                    tempDistance = array[i, 3];
                }

                // Scales the level into 0..25 against the last row: with a last level of 2.0, a
                // level of 0.5 lands at x 6.25.
                double distance = 25.0 / maxDinstance * tempDistance;

                // Rows are found by name, and with equal names the first occurrence is used; a
                // merge is skipped when either name is missing.
                firstObjectIndex = Array.IndexOf(_objectSearchList, firstObjectName);
                secondObjectIndex = Array.IndexOf(_objectSearchList, secondObjectName);

                if (firstObjectIndex != -1 && secondObjectIndex != -1)
                {
                    // Draws a bracket: a horizontal line from each object's row out to the merge
                    // level, then a vertical line joining the two there.
                    PointF pt1 = new PointF(-0.5f, firstObjectIndex + 1.4f);
                    PointF pt2 = new PointF((float)distance, firstObjectIndex + 1.4f);
                    
                    PointF pt3 = new PointF(-0.5f, secondObjectIndex + 1.4f);
                    PointF pt4 = new PointF((float)distance, secondObjectIndex + 1.4f);

                    g.DrawLine(Pens.Black, Point2D(pt1), Point2D(pt2));
                    g.DrawLine(Pens.Black, Point2D(pt3), Point2D(pt4));
                    g.DrawLine(Pens.Black, Point2D(pt2), Point2D(pt4));
                }


                
            }
        }

        private void panelDiagram_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // A new font is created for each paint and disposed at the end of the handler.
            Font font = new Font("Arial", 8);

            Rectangle DrawingArea = this.ClientRectangle;
            // Uses this control's client area, which the docked panel fills.
            PlotArea = new Rectangle(DrawingArea.Location, DrawingArea.Size);
            PlotArea.Inflate(-offset, -offset);

            // DrawYAxis must run before DrawDiagram, which looks up rows in the array that
            // DrawYAxis fills.
            DrawXAxis(g, font);
            DrawYAxis(g, font);
            DrawDiagram(g);

            // Handed over after each paint; it is the same array instance every time.
            _data.SortedObjects = _objectSearchList;

            // The Graphics belongs to the paint event; only the own font is disposed.
            font.Dispose();
        }

        #region Hilfsmethoden

        /// <summary>
        /// Methode für das Erstellen einer sortierten Liste der Objektnamen für die Beschriftung der Y-Achse
        /// </summary>
        /// <param name="array">Das Ergebnisarray der Clusteranalyse</param>
        /// <param name="objects">Das Array der Objekte</param>
        /// <returns>Die sortierte Objektliste</returns>
        /// 
        private List<string> BuildSortedObjectList(double[,] array, RemoteObjects.ObjectTree.Model.IObjectOccurrence[] objects)
        {
            // One list per object index; each merge moves the second list's names onto the end of
            // the first list.
            List<string>[] tempResults = new List<string>[objects.Length];

            int firstObjectIndex = 0;
            int secondObjectIndex = 0;
            int firstObjectListIndex = 0;
            int secondObjectListIndex = 0;

            for (int k = 0; k < objects.Length; k++)
            {
                List<string> currentObject = new List<string>();
                currentObject.Add(objects[k].ToString());
                tempResults[k] = currentObject;
            }

            //alle Zeilen im Ergebnisarray abarbeiten
            for (int i = 0; i < array.GetLength(0); i++)
            {
                //Indizes der zu verbindenden Objekte auslesen
                firstObjectIndex = Convert.ToInt32(array[i, 1]);
                // Lists are identified by names, not indices, so the lookup below uses Contains on
                // names.
                string firstObjectName = objects[firstObjectIndex].ToString();

                secondObjectIndex = Convert.ToInt32(array[i, 2]);
                string secondObjectName = objects[secondObjectIndex].ToString();

                // A row that joins an object with itself ends the replay.
                if (firstObjectName.Equals(secondObjectName))
                    break;

                //Listen mit den Objektnamen im temp-Array heraussuchen
                for (int j = 0; j < tempResults.Length; j++)
                {
                    if (tempResults[j] == null)
                        break;
                    // If a name appears in several lists, the last list that contains it wins.
                    if (tempResults[j].Contains(firstObjectName))  //gefundene Liste(enthält Objekt1)
                    {
                        firstObjectListIndex = j;
                    }
                    if (tempResults[j].Contains(secondObjectName))  //gefundene Liste(enthält Objekt2)
                    {
                        secondObjectListIndex = j;
                    }

                }
                //Objekte zusammenfügen (Objekt2 an Liste1 anhängen)
                tempResults[firstObjectListIndex].AddRange(tempResults[secondObjectListIndex]);
                // Emptying the source list keeps each name in one list. For objects A, B, C with
                // rows (0,1) then (2,0), the lists are first [A,B], [], [C] and then [], [],
                // [C,A,B].
                tempResults[secondObjectListIndex].Clear();
            }

            int resultIndex = -1;

            //Listen im temp-Array zusammenfügen
            for (int i = 0; i < tempResults.Length; i++)
            {
                // Lists still non-empty, when the merges did not join everything, are appended in
                // index order to the first of them.
                if (tempResults[i].Count == 0)
                    continue;

                // At least one object is needed; with none, resultIndex stays -1 and the final
                // indexing fails.
                if (resultIndex == -1)
                    resultIndex = i;
                else
                {
                    tempResults[resultIndex].AddRange(tempResults[i]);
                    tempResults[i].Clear();
                }
            }

            //sortierte Liste der Objektnamen zurückgeben
            return tempResults[resultIndex];
        }

        #endregion

    }
}
