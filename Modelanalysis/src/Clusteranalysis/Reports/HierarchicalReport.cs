using System;
using System.Drawing;
using System.Windows.Forms;

using Session.PlugIns;

using Modelanalysis.Clusteranalysis.Utils;

namespace Modelanalysis.Clusteranalysis.Reports
{
    /// <summary>
    /// Report of a hierarchical or XRep run: dendrogram, elbow diagram, merge steps, matrix and the
    /// clusters for a chosen number of clusters, which can be saved or exported.
    /// </summary>
    public class HierarchicalReport : PlugInFriendlyForm
    {
        private TabControl tabControlReport;
        private Panel panelButtons;
        private Label labelAnzahl;
        private NumericUpDown numericUpDownAnzahl;
        private Button buttonSpeichern;
        private Button buttonExcel;
        private Button buttonSchliessen;
        private ClusterViewContent _clusterView;

        private Settings.Settings _settings;
        private ClusteringData _data;

        private void InitializeComponent()
        {
            this.tabControlReport = new TabControl();
            this.panelButtons = new Panel();
            this.labelAnzahl = new Label();
            this.numericUpDownAnzahl = new NumericUpDown();
            this.buttonSpeichern = new Button();
            this.buttonExcel = new Button();
            this.buttonSchliessen = new Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            this.tabControlReport.Dock = DockStyle.Fill;

            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Size = new Size(690, 40);
            this.panelButtons.Controls.AddRange(new Control[] { this.labelAnzahl, this.numericUpDownAnzahl,
                this.buttonSpeichern, this.buttonExcel, this.buttonSchliessen });

            this.labelAnzahl.Text = "Anzahl Cluster";
            this.labelAnzahl.Location = new Point(8, 12);
            this.labelAnzahl.AutoSize = true;
            this.numericUpDownAnzahl.Location = new Point(100, 9);
            this.numericUpDownAnzahl.Size = new Size(50, 20);
            this.numericUpDownAnzahl.ValueChanged += new EventHandler(this.numericUpDownAnzahl_ValueChanged);

            this.buttonSpeichern.Text = "Speichern";
            this.buttonSpeichern.Location = new Point(168, 8);
            this.buttonSpeichern.Size = new Size(90, 23);
            this.buttonSpeichern.Click += new EventHandler(this.buttonSpeichern_Click);

            this.buttonExcel.Text = "Excel-Export";
            this.buttonExcel.Location = new Point(264, 8);
            this.buttonExcel.Size = new Size(90, 23);
            this.buttonExcel.Click += new EventHandler(this.buttonExcel_Click);

            this.buttonSchliessen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSchliessen.Text = "Schließen";
            this.buttonSchliessen.Location = new Point(592, 8);
            this.buttonSchliessen.Size = new Size(90, 23);
            this.buttonSchliessen.Click += new EventHandler(this.buttonSchliessen_Click);

            this.ClientSize = new Size(690, 520);
            this.Controls.Add(this.tabControlReport);
            this.Controls.Add(this.panelButtons);
            this.Name = "HierarchicalReport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Clusteranalyse - Ergebnis";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public HierarchicalReport(Settings.Settings settings, ClusteringData data)
        {
            InitializeComponent();

            _settings = settings;
            _data = data;

            // The tabs appear in the order they are added here. The cluster view is added last,
            // after the optional pages.
            AddPage("Dendrogramm", new DendrogrammContent(this, _settings, _data));
            AddPage("Elbow-Diagramm", new ElbowDiagram(this, _data.ResultSetMatrix, _settings));
            if (_settings.ShowZuordnung)
            {
                AddPage("Zuordnungsübersicht", new ZuordnungsContent(this, _settings, _data.ResultSetMatrix, _data.ClusterObjects));
            }
            if (_settings.ShowDistanceMatrix)
            {
                AddPage("Distanz-/Ähnlichkeitsmatrix", BuildMatrixGrid());
            }
            _clusterView = new ClusterViewContent(this, _settings, _data);
            AddPage("Clusteransicht", _clusterView);
        }

        protected override void OnInitUI(object sender, EventArgs e)
        {
            base.OnInitUI(sender, e);

            // XRep keeps a cluster set for every count reached by a merge, from n-1 down to 1.
            int max = IsXRep() ? _data.ClusterObjects.Length - 1 : _data.ClusterObjects.Length;
            this.numericUpDownAnzahl.Minimum = 1;
            // Maximum is kept at 1 or more so it never falls below Minimum. For example, XRep with
            // a single object gives a max of 0 here.
            this.numericUpDownAnzahl.Maximum = Math.Max(max, 1);
            // The default is two clusters, lowered to 1 when only one cluster is allowed.
            this.numericUpDownAnzahl.Value = Math.Min(2, this.numericUpDownAnzahl.Maximum);
            // ShowClusters is called directly because assigning Value raises ValueChanged only
            // when the value actually changes.
            ShowClusters();
        }

        private bool IsXRep()
        {
            return "XRep Algorithmus".Equals(_settings.ClusterMethod);
        }

        private void AddPage(string title, Control content)
        {
            TabPage page = new TabPage(title);
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            this.tabControlReport.TabPages.Add(page);
        }

        private DataGridView BuildMatrixGrid()
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.ReadOnly = true;
            grid.RowHeadersWidth = 150;
            // The saved matrix must be at least n by n for the n objects, because every cell up to
            // that size is read.
            double[,] matrix = _data.SavedDistanceSimilarityMatrix;
            for (int j = 0; j < _data.ClusterObjects.Length; j++)
            {
                grid.Columns.Add("c" + j, _data.ClusterObjects[j].ToString());
            }
            for (int i = 0; i < _data.ClusterObjects.Length; i++)
            {
                object[] row = new object[_data.ClusterObjects.Length];
                for (int j = 0; j < row.Length; j++)
                {
                    // Values are rounded to three decimals for display only. The stored matrix is
                    // not changed.
                    row[j] = Math.Round(matrix[i, j], 3);
                }
                grid.Rows.Add(row);
                grid.Rows[i].HeaderCell.Value = _data.ClusterObjects[i].ToString();
            }
            return grid;
        }

        private void ShowClusters()
        {
            int number = Convert.ToInt32(this.numericUpDownAnzahl.Value);
            if (IsXRep())
            {
                // A count with no stored XRep set leaves the current cluster view as it is.
                if (_data.ClusterSets.ContainsKey(number))
                {
                    _clusterView.writeXRepCluster(_data.ClusterSets[number]);
                }
            }
            else
            {
                _clusterView.writeHClusters(number, _data.ResultSetMatrix, _data.ClusterObjects);
            }
        }

        private void numericUpDownAnzahl_ValueChanged(object sender, EventArgs e)
        {
            ShowClusters();
        }

        private void buttonSpeichern_Click(object sender, EventArgs e)
        {
            _clusterView.writeClusterToXml();
        }

        private void buttonExcel_Click(object sender, EventArgs e)
        {
            TestExportExcel export = new TestExportExcel();
            // Raw data is exported only when a raw data matrix exists.
            if (_data.RawDataMatrix != null)
            {
                export.exportRawData(_data.ObjectVariableNames, _data.ClusterObjects, _data.RawDataMatrix);
            }
            export.exportMatrix(_data.ClusterObjects, _data.SavedDistanceSimilarityMatrix);
            export.exportResultSet(_data.ResultSetMatrix, _data.ClusterObjects);
            // The dendrogram's paint handler fills SortedObjects. This guard skips that export
            // while it is still null.
            if (_data.SortedObjects != null)
            {
                export.exportForDendrogramm(_data.SortedObjects);
            }
            export.exportZwischenschritt(_data.ClusterObjects, _data.ClusteringSteps);
            export.makeVisible();
        }

        private void buttonSchliessen_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
