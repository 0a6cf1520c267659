/*
 * Fills a read-only grid with one row per step of the result matrix. The constructor stores the
 * matrix and the object occurrences and then adds rows 0 to Length - 2. Columns 1 and 2 of each
 * matrix row hold object indices, which are turned into the occurrences' text. The other four
 * columns are shown as numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Session.PlugIns;

using RemoteObjects;
using RemoteObjects.ObjectTree.Model;


using Modelanalysis.Clusteranalysis.Settings;


namespace Modelanalysis.Clusteranalysis.Reports
{
    /// <summary>
    /// content of "hierarchical Report": table of the merge steps
    /// </summary>
    internal class ZuordnungsContent : PlugInFriendlyUserControl
    {
        #region Form content
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewZuordnung;
        private DataGridViewTextBoxColumn Step;
        private DataGridViewTextBoxColumn ClusterOne;
        private DataGridViewTextBoxColumn ClusterTwo;
        private DataGridViewTextBoxColumn Distance;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewTextBoxColumn ColumnSumOfHeterogenities;
        #endregion

        #region Variables and Properties

        /// <summary>
        /// The rows are built only in the constructor; assigning these fields through the
        /// properties later does not change the grid.
        /// </summary>
        Settings.Settings _settings;
        double[,] _resultSet;
        IObjectOccurrence[] _clusterObjects;

        public IObjectOccurrence[] ClusterObjects
        {
            get { return _clusterObjects; }
            set { _clusterObjects = value; }
        }

        public double[,] ResultSet
        {
            get { return _resultSet; }
            set { _resultSet = value; }
        }

        public Settings.Settings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }
        #endregion

        #region Constructor

        public ZuordnungsContent(HierarchicalReport parent, Settings.Settings settings, double[,] values, IObjectOccurrence[] occurences)
            : base(parent)
        {
            // Initialise GUI
            InitializeComponent();

            _settings = settings;
            _resultSet = values;
            _clusterObjects = occurences;

            // Adds one row fewer than there are objects, matching the ClusterObjects.Length - 1
            // rows allocated in Clusteranalyseprozess. With zero or one object no row is added.
            for (int i = 0; i < _clusterObjects.Length-1; i++)
            {
                addGridViewRow(i);
            }
        }

        private void addGridViewRow(int index)
        {
            String[] row = new String[6];
            int tmpINdex = 0;
            row[0] = _resultSet[index, 0].ToString();
            // Convert.ToInt32 rounds a double to the nearest integer, with ties going to even (2.5
            // → 2, 3.5 → 4). The result must be a valid index into the occurrence array.
            tmpINdex = System.Convert.ToInt32(_resultSet[index, 1]);
            row[1] = _clusterObjects[tmpINdex].ToString();
            tmpINdex = System.Convert.ToInt32(_resultSet[index, 2]);
            row[2] = _clusterObjects[tmpINdex].ToString();
            // double.ToString uses the current culture, so 0.5 shows as "0,5" under a German
            // culture.
            row[3] = _resultSet[index, 3].ToString();
            row[4] = _resultSet[index, 4].ToString();
            row[5] = _resultSet[index, 5].ToString();

            // The string array is passed as the params object[] of Rows.Add, so each element fills
            // one of the six columns in order.
            this.dataGridViewZuordnung.Rows.Add(row);
        }
        #endregion


        #region Windows Form Designer generated code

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
            this.dataGridViewZuordnung = new System.Windows.Forms.DataGridView();
            this.Step = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClusterOne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClusterTwo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSumOfHeterogenities = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZuordnung)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewZuordnung
            // 
            this.dataGridViewZuordnung.AllowUserToAddRows = false;
            this.dataGridViewZuordnung.AllowUserToDeleteRows = false;
            this.dataGridViewZuordnung.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewZuordnung.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Step,
            this.ClusterOne,
            this.ClusterTwo,
            this.Distance,
            this.Value,
            this.ColumnSumOfHeterogenities});
            this.dataGridViewZuordnung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewZuordnung.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewZuordnung.Name = "dataGridViewZuordnung";
            this.dataGridViewZuordnung.ReadOnly = true;
            this.dataGridViewZuordnung.Size = new System.Drawing.Size(655, 338);
            this.dataGridViewZuordnung.TabIndex = 0;
            // 
            // Step
            // 
            this.Step.Frozen = true;
            this.Step.HeaderText = "Schritt";
            this.Step.Name = "Step";
            this.Step.ReadOnly = true;
            this.Step.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClusterOne
            // 
            this.ClusterOne.Frozen = true;
            this.ClusterOne.HeaderText = "Cluster 1";
            this.ClusterOne.Name = "ClusterOne";
            this.ClusterOne.ReadOnly = true;
            this.ClusterOne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClusterTwo
            // 
            this.ClusterTwo.Frozen = true;
            this.ClusterTwo.HeaderText = "Cluster 2";
            this.ClusterTwo.Name = "ClusterTwo";
            this.ClusterTwo.ReadOnly = true;
            this.ClusterTwo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Distance
            // 
            this.Distance.Frozen = true;
            this.Distance.HeaderText = "Ähnlichkeit/Distanz";
            this.Distance.Name = "Distance";
            this.Distance.ReadOnly = true;
            this.Distance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            this.Value.Frozen = true;
            this.Value.HeaderText = "Heterogenitätsmaß";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSumOfHeterogenities
            // 
            this.ColumnSumOfHeterogenities.Frozen = true;
            this.ColumnSumOfHeterogenities.HeaderText = "Summe der Einzelinhomogenitäten";
            this.ColumnSumOfHeterogenities.Name = "ColumnSumOfHeterogenities";
            this.ColumnSumOfHeterogenities.ReadOnly = true;
            this.ColumnSumOfHeterogenities.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ZuordnungsContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewZuordnung);
            this.Name = "ZuordnungsContent";
            this.Size = new System.Drawing.Size(655, 338);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZuordnung)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

	}
}
