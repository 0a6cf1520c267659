using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Session.PlugIns;

using Modelanalysis.Clusteranalysis.Utils;

namespace Modelanalysis.Clusteranalysis.Reports
{
    /// <summary>
    /// Report of a K-Means run: the clusters with their members and heterogeneities and the number
    /// of moved objects per pass.
    /// </summary>
    internal class PartitioningReport : PlugInFriendlyForm
    {
        private SplitContainer splitContainer;
        private ListView listViewHeterogenitaet;
        private ListView listViewDurchlaeufe;
        private Label labelGesamt;
        private Panel panelButtons;
        private Button buttonSpeichern;
        private Button buttonSchliessen;
        private ClusterViewContent _clusterView;

        private Settings.Settings _settings;
        private ClusteringData _data;

        /// <summary>
        /// Docked controls are laid out from the last one added to the first. So the heterogeneity
        /// list sits at the top of Panel2, the total label goes below it, and the pass list fills
        /// the rest. In the same way, the button panel takes the bottom edge before the split
        /// container fills the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.listViewHeterogenitaet = new ListView();
            this.listViewDurchlaeufe = new ListView();
            this.labelGesamt = new Label();
            this.panelButtons = new Panel();
            this.buttonSpeichern = new Button();
            this.buttonSchliessen = new Button();
            this.splitContainer.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Size = new Size(600, 400);
            this.splitContainer.SplitterDistance = 300;

            this.listViewHeterogenitaet.View = View.Details;
            this.listViewHeterogenitaet.Columns.Add("Cluster", 80);
            this.listViewHeterogenitaet.Columns.Add("Objekte", 60);
            this.listViewHeterogenitaet.Columns.Add("Heterogenität", 100);
            this.listViewHeterogenitaet.Dock = DockStyle.Top;
            this.listViewHeterogenitaet.Height = 200;

            this.labelGesamt.Dock = DockStyle.Top;
            this.labelGesamt.Height = 24;

            this.listViewDurchlaeufe.View = View.Details;
            this.listViewDurchlaeufe.Columns.Add("Durchlauf", 80);
            this.listViewDurchlaeufe.Columns.Add("Verschiebungen", 100);
            this.listViewDurchlaeufe.Dock = DockStyle.Fill;

            this.splitContainer.Panel2.Controls.Add(this.listViewDurchlaeufe);
            this.splitContainer.Panel2.Controls.Add(this.labelGesamt);
            this.splitContainer.Panel2.Controls.Add(this.listViewHeterogenitaet);

            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Size = new Size(600, 40);
            this.panelButtons.Controls.Add(this.buttonSpeichern);
            this.panelButtons.Controls.Add(this.buttonSchliessen);

            this.buttonSpeichern.Text = "Speichern";
            this.buttonSpeichern.Location = new Point(8, 8);
            this.buttonSpeichern.Size = new Size(90, 23);
            this.buttonSpeichern.Click += new EventHandler(this.buttonSpeichern_Click);

            this.buttonSchliessen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSchliessen.Text = "Schließen";
            this.buttonSchliessen.Location = new Point(502, 8);
            this.buttonSchliessen.Size = new Size(90, 23);
            this.buttonSchliessen.Click += new EventHandler(this.buttonSchliessen_Click);

            this.ClientSize = new Size(600, 440);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelButtons);
            this.Name = "PartitioningReport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Clusteranalyse - K-Means";
            this.splitContainer.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public PartitioningReport(Settings.Settings settings, ClusteringData data)
        {
            InitializeComponent();

            _settings = settings;
            _data = data;

            // This must come after InitializeComponent, which creates splitContainer.
            _clusterView = new ClusterViewContent(this, _settings, _data);
            _clusterView.Dock = DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(_clusterView);
        }

        protected override void OnInitUI(object sender, EventArgs e)
        {
            base.OnInitUI(sender, e);

            _clusterView.writeKMeansClusters(_data.Clusters);

            // The total adds up the unrounded values, and only the displayed text is rounded. So
            // two rows that each show 0 (0.004 each) give a total of 0.01.
            double overallHeterogenity = 0;
            for (int i = 0; i < _data.Clusters.Length; i++)
            {
                overallHeterogenity += _data.Clusters[i].Heterogenity;
                this.listViewHeterogenitaet.Items.Add(new ListViewItem(new string[] { "Cluster " + (i + 1),
                    _data.Clusters[i].Members.Count.ToString(), Math.Round(_data.Clusters[i].Heterogenity, 2).ToString() }));
            }
            this.labelGesamt.Text = "Summe der Heterogenitäten: " + Math.Round(overallHeterogenity, 2);

            foreach (KeyValuePair<int, int> run in _data.KMeansRunOverview)
            {
                this.listViewDurchlaeufe.Items.Add(new ListViewItem(new string[] { run.Key.ToString(), run.Value.ToString() }));
            }
        }

        private void buttonSpeichern_Click(object sender, EventArgs e)
        {
            _clusterView.writeClusterToXml();
        }

        private void buttonSchliessen_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
