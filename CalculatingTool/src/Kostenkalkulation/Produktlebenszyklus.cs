using System;
using System.Drawing;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Model;

namespace CalculatingTool.Kostenkalkulation
{
    /// <summary>
    /// Zeigt den Lebenszyklus der im Analysetool gewählten Leistung: die fünf Lebenszyklusphasen
    /// auf einer Zeitachse (in Tagen) mit Beginn, Ende, Dauer und Barwert der Kosten, dazu die
    /// Lebenszyklusdauer aller Leistungen des Moduls.
    /// </summary>
    public class Produktlebenszyklus : Session.PlugIns.PlugInFriendlyForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelLeistung;
        private Panel panelZeitachse;
        private DataGridView dataGridViewPhasen;
        private DataGridViewTextBoxColumn ColumnPhase;
        private DataGridViewTextBoxColumn ColumnBeginn;
        private DataGridViewTextBoxColumn ColumnEnde;
        private DataGridViewTextBoxColumn ColumnDauer;
        private DataGridViewTextBoxColumn ColumnKosten;
        private DataGridViewTextBoxColumn ColumnWaehrung;
        private DataGridView dataGridViewLeistungen;
        private DataGridViewTextBoxColumn ColumnLeistung;
        private DataGridViewTextBoxColumn ColumnLeistungDauer;
        private Button btSchliessen;

        private IModel _model;
        private Analysetool _analysetool;

        /// <summary>
        /// Je Phase: Beginn, Ende (Tage ab Beginn des Lebenszyklus) und Kosten.
        /// </summary>
        private double[,] _phasen;

        public Produktlebenszyklus(IModel model, Analysetool analysetool)
        {
            InitializeComponent();
            _model = model;
            _analysetool = analysetool;
            // Sized for five phases with three values each: begin, end and cost.
            // panelZeitachse_Paint reads rows 0 to 4 and takes the axis length from row 4, so
            // Lebenszyklusphase is expected to name five phases.
            _phasen = new double[5, 3];
        }

        protected override void OnInitUI(object sender, EventArgs e)
        {
            base.OnInitUI(sender, e);

            int leistungID = _analysetool.LeistungID;
            BaseClasses.Lebenszyklusphase lzp = new BaseClasses.Lebenszyklusphase(_model);
            Settings.Kosten kosten = new Settings.Kosten(_model);
            string[] phasen = _analysetool.Lebenszyklusphase;

            this.Text = "Produktlebenszyklus - " + _analysetool.Leistung;
            labelLeistung.Text = "Leistung: " + _analysetool.Leistung + "    Lebenszyklusdauer: " + _analysetool.Dauer
                + " Tag(e)    Zinsfaktor: " + _analysetool.Zins;

            // Phases are laid end to end, so each one begins on the day the previous one ended.
            // Example: durations 10, 20 and 5 give 0–10, 10–30 and 30–35.
            double anfang = 0;
            dataGridViewPhasen.Rows.Clear();
            for (int i = 0; i < phasen.Length; i++)
            {
                double dauer = lzp.getDauer(leistungID, phasen[i]);
                // Kosten in Hundertsteln, wie im Analysetool angezeigt
                double betrag = (double)Convert.ToInt32(kosten.getCostsByLebenszyklusphase(leistungID, phasen[i], _analysetool.RessourcenTabelle, _analysetool.StellenTabelle)) / 100;
                _phasen[i, 0] = anfang;
                _phasen[i, 1] = anfang + dauer;
                _phasen[i, 2] = betrag;
                // The values follow the column order Phase, Beginn, Ende, Dauer, Kosten, Währung.
                dataGridViewPhasen.Rows.Add(phasen[i], anfang, anfang + dauer, dauer, betrag, _analysetool.Waehrung);
                anfang += dauer;
            }

            dataGridViewLeistungen.Rows.Clear();
            foreach (object leistung in _analysetool.Leistungen)
            {
                int id = Convert.ToInt32(leistung);
                // The single-argument getDauer fills the life cycle length column for each listed
                // Leistung.
                dataGridViewLeistungen.Rows.Add(_model.FindObjectOccurrenceAll(id).ToString(), lzp.getDauer(id));
            }
            // The panel may already have painted from the all-zero array. This makes it paint
            // again with the values set above.
            panelZeitachse.Invalidate();
        }

        /// <summary>
        /// Zeichnet je Phase einen Balken von ihrem Beginn bis zu ihrem Ende; beschriftet mit den
        /// Kosten oder, wenn das Analysetool Dauern zeigt, mit der Dauer.
        /// </summary>
        private void panelZeitachse_Paint(object sender, PaintEventArgs e)
        {
            string[] phasen = _analysetool.Lebenszyklusphase;
            // The end of the fifth phase is the length of the whole axis. While it is 0, every bar
            // is drawn at the left margin with a width of 1 pixel.
            double gesamt = _phasen[4, 1];
            int breite = panelZeitachse.ClientSize.Width - 20;
            // The bars share the panel height minus 30 pixels, which are kept for the axis and its
            // labels. Each bar gets at least 10 pixels. Example: a client height of 165 gives (165
            // - 30) / 5 = 27.
            int hoehe = Math.Max(10, (panelZeitachse.ClientSize.Height - 30) / 5);
            Brush[] farben = { Brushes.LightSkyBlue, Brushes.LightGreen, Brushes.Khaki, Brushes.LightSalmon, Brushes.Plum };
            for (int i = 0; i < 5; i++)
            {
                // breite leaves a 10-pixel margin on each side. Example: with breite 640, a phase
                // starting on day 30 of 120 starts at 10 + 30 / 120 * 640 = 170.
                int x = gesamt > 0 ? 10 + (int)(_phasen[i, 0] / gesamt * breite) : 10;
                int w = gesamt > 0 ? (int)((_phasen[i, 1] - _phasen[i, 0]) / gesamt * breite) : 0;
                int y = 5 + i * hoehe;
                // A phase of zero length still shows as a bar 1 pixel wide.
                e.Graphics.FillRectangle(farben[i], x, y, Math.Max(w, 1), hoehe - 4);
                string text = phasen[i] + ": " + (_analysetool.Kosten
                    ? _phasen[i, 2] + " " + _analysetool.Waehrung
                    : (_phasen[i, 1] - _phasen[i, 0]) + " Tag(e)");
                // The label never starts later than 150 pixels before the right end of the axis,
                // so text for late phases stays inside the panel.
                e.Graphics.DrawString(text, Font, Brushes.Black, Math.Min(x, breite - 150) + 2, y + 1);
            }
            // The axis runs just below the fifth bar.
            int achse = 5 + 5 * hoehe;
            e.Graphics.DrawLine(Pens.Black, 10, achse, 10 + breite, achse);
            e.Graphics.DrawString("0", Font, Brushes.Black, 5, achse + 2);
            e.Graphics.DrawString(gesamt + " Tag(e)", Font, Brushes.Black, Math.Max(10, breite - 60), achse + 2);
        }

        private void btSchliessen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelLeistung = new System.Windows.Forms.Label();
            this.panelZeitachse = new System.Windows.Forms.Panel();
            this.dataGridViewPhasen = new System.Windows.Forms.DataGridView();
            this.ColumnPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBeginn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnde = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDauer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWaehrung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLeistungen = new System.Windows.Forms.DataGridView();
            this.ColumnLeistung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLeistungDauer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btSchliessen = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhasen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLeistungen)).BeginInit();
            this.SuspendLayout();
            //
            // labelLeistung
            //
            this.labelLeistung.AutoSize = true;
            this.labelLeistung.Location = new System.Drawing.Point(12, 9);
            this.labelLeistung.Name = "labelLeistung";
            this.labelLeistung.Text = "Leistung:";
            //
            // panelZeitachse
            //
            this.panelZeitachse.BackColor = System.Drawing.Color.White;
            this.panelZeitachse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelZeitachse.Location = new System.Drawing.Point(12, 32);
            this.panelZeitachse.Name = "panelZeitachse";
            this.panelZeitachse.Size = new System.Drawing.Size(660, 170);
            this.panelZeitachse.Paint += new System.Windows.Forms.PaintEventHandler(this.panelZeitachse_Paint);
            //
            // dataGridViewPhasen
            //
            this.dataGridViewPhasen.AllowUserToAddRows = false;
            this.dataGridViewPhasen.ReadOnly = true;
            this.dataGridViewPhasen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPhase,
            this.ColumnBeginn,
            this.ColumnEnde,
            this.ColumnDauer,
            this.ColumnKosten,
            this.ColumnWaehrung});
            this.dataGridViewPhasen.Location = new System.Drawing.Point(12, 210);
            this.dataGridViewPhasen.Name = "dataGridViewPhasen";
            this.dataGridViewPhasen.RowHeadersVisible = false;
            this.dataGridViewPhasen.Size = new System.Drawing.Size(660, 150);
            this.ColumnPhase.HeaderText = "Lebenszyklusphase";
            this.ColumnPhase.Name = "ColumnPhase";
            this.ColumnBeginn.HeaderText = "Beginn (Tag)";
            this.ColumnBeginn.Name = "ColumnBeginn";
            this.ColumnEnde.HeaderText = "Ende (Tag)";
            this.ColumnEnde.Name = "ColumnEnde";
            this.ColumnDauer.HeaderText = "Dauer (Tage)";
            this.ColumnDauer.Name = "ColumnDauer";
            this.ColumnKosten.HeaderText = "Kosten";
            this.ColumnKosten.Name = "ColumnKosten";
            this.ColumnWaehrung.HeaderText = "";
            this.ColumnWaehrung.Name = "ColumnWaehrung";
            //
            // dataGridViewLeistungen
            //
            this.dataGridViewLeistungen.AllowUserToAddRows = false;
            this.dataGridViewLeistungen.ReadOnly = true;
            this.dataGridViewLeistungen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLeistung,
            this.ColumnLeistungDauer});
            this.dataGridViewLeistungen.Location = new System.Drawing.Point(12, 368);
            this.dataGridViewLeistungen.Name = "dataGridViewLeistungen";
            this.dataGridViewLeistungen.RowHeadersVisible = false;
            this.dataGridViewLeistungen.Size = new System.Drawing.Size(660, 110);
            this.ColumnLeistung.HeaderText = "Leistungen des Moduls";
            this.ColumnLeistung.Name = "ColumnLeistung";
            this.ColumnLeistung.Width = 300;
            this.ColumnLeistungDauer.HeaderText = "Lebenszyklusdauer (Tage)";
            this.ColumnLeistungDauer.Name = "ColumnLeistungDauer";
            this.ColumnLeistungDauer.Width = 200;
            //
            // btSchliessen
            //
            this.btSchliessen.Location = new System.Drawing.Point(597, 486);
            this.btSchliessen.Name = "btSchliessen";
            this.btSchliessen.Size = new System.Drawing.Size(75, 23);
            this.btSchliessen.Text = "Schließen";
            this.btSchliessen.Click += new System.EventHandler(this.btSchliessen_Click);
            //
            // Produktlebenszyklus
            //
            this.ClientSize = new System.Drawing.Size(684, 518);
            this.Controls.Add(this.labelLeistung);
            this.Controls.Add(this.panelZeitachse);
            this.Controls.Add(this.dataGridViewPhasen);
            this.Controls.Add(this.dataGridViewLeistungen);
            this.Controls.Add(this.btSchliessen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Produktlebenszyklus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Produktlebenszyklus";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhasen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLeistungen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
