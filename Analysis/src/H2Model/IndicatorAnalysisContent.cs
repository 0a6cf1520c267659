/*
 * A Windows Forms panel that lets the user pick an indicator in a sorted combo box and lists, in a
 * tree view, the reports that FindReportsWith returns for it. UpdateContent refills the combo box
 * from FindIndicators and tries to restore the last chosen indicator. A change of selection runs
 * UpdateAnalysis, which rebuilds the tree and stores the new choice in _selected_indicator for the
 * next refill. The nested comparer keeps the tree nodes ordered by their text.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Analysis.H2Model.BaseClasses;
using Generation;
using RemoteObjects.ObjectTree.Model;

#endregion

namespace Analysis.H2Model
{
    /// <summary>
    /// Stellt den Analyse-Inhalt für Kennzahlen dar
    /// </summary>
    internal class IndicatorAnalysisContent : BaseContent
    {
        #region Fields (9) 

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxOptions;
        private GroupBox groupBoxAnalysis;
        private ComboBox comboBoxIndicator;
        private Label labelIndicator;
        private TreeView treeViewAnalysis;
        private List<IObjectDefinition> _indicators;
        private IObjectDefinition _selected_indicator;
        private List<IObjectDefinition> _reports;

        #endregion Fields 

        protected override void Dispose(bool disposing)
        {
            // The designer code never creates components, so here it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.comboBoxIndicator = new System.Windows.Forms.ComboBox();
            this.labelIndicator = new System.Windows.Forms.Label();
            this.groupBoxAnalysis = new System.Windows.Forms.GroupBox();
            this.treeViewAnalysis = new System.Windows.Forms.TreeView();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxAnalysis.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOptions.Controls.Add(this.comboBoxIndicator);
            this.groupBoxOptions.Controls.Add(this.labelIndicator);
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(256, 46);
            this.groupBoxOptions.TabIndex = 0;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Optionen";
            // 
            // comboBoxIndicator
            // 
            this.comboBoxIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxIndicator.FormattingEnabled = true;
            this.comboBoxIndicator.Location = new System.Drawing.Point(66, 19);
            this.comboBoxIndicator.Name = "comboBoxIndicator";
            this.comboBoxIndicator.Size = new System.Drawing.Size(184, 21);
            this.comboBoxIndicator.Sorted = true;
            this.comboBoxIndicator.TabIndex = 1;
            // 
            // labelIndicator
            // 
            this.labelIndicator.AutoSize = true;
            this.labelIndicator.Location = new System.Drawing.Point(6, 22);
            this.labelIndicator.Name = "labelIndicator";
            this.labelIndicator.Size = new System.Drawing.Size(54, 13);
            this.labelIndicator.TabIndex = 0;
            this.labelIndicator.Text = "Kennzahl:";
            // 
            // groupBoxAnalysis
            // 
            this.groupBoxAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAnalysis.Controls.Add(this.treeViewAnalysis);
            this.groupBoxAnalysis.Location = new System.Drawing.Point(0, 52);
            this.groupBoxAnalysis.Name = "groupBoxAnalysis";
            this.groupBoxAnalysis.Size = new System.Drawing.Size(256, 204);
            this.groupBoxAnalysis.TabIndex = 1;
            this.groupBoxAnalysis.TabStop = false;
            this.groupBoxAnalysis.Text = "Auswertung";
            // 
            // treeViewAnalysis
            // 
            this.treeViewAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewAnalysis.Location = new System.Drawing.Point(6, 19);
            this.treeViewAnalysis.Name = "treeViewAnalysis";
            this.treeViewAnalysis.Size = new System.Drawing.Size(244, 179);
            this.treeViewAnalysis.TabIndex = 0;
            // 
            // IndicatorAnalysisContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxAnalysis);
            this.Controls.Add(this.groupBoxOptions);
            this.Name = "IndicatorAnalysisContent";
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxAnalysis.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Constructors (2)

        /// <summary>
        /// Bestimmt das Inhaltsfenster
        /// </summary>
        private IndicatorAnalysisContent()
            : base(null)
        {
            // Only builds the controls and leaves the lists, the event handler and the node sorter
            // unset.
            InitializeComponent();
        }

        /// <summary>
        /// Bestimmt das Inhaltsfenster
        /// </summary>
        /// <param name="parent">Hauptfenster</param>
        public IndicatorAnalysisContent(MainForm parent)
            : base(parent)
        {
            InitializeComponent();
            _indicators = new List<IObjectDefinition>();
            _selected_indicator = null;
            _reports = new List<IObjectDefinition>();
            // Wiring the handler after InitializeComponent keeps the designer setup from starting
            // an analysis.
            comboBoxIndicator.SelectedIndexChanged += new EventHandler(comboBoxIndicator_SelectedIndexChanged);
            // With a sorter assigned, the TreeView sorts its nodes through this comparer, so
            // reports show alphabetically.
            treeViewAnalysis.TreeViewNodeSorter = new TreeNodeSorter();
        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (2) 

        /// <summary>
        /// Aktualisiert den Inhalt
        /// </summary>
        public override void UpdateContent()
        {
            // Clearing first keeps indicators from a previous refresh from being listed twice.
            comboBoxIndicator.Items.Clear();
            _indicators = FindIndicators();
            foreach (IObjectDefinition indicator in _indicators)
            {
                comboBoxIndicator.Items.Add(indicator);
            }
            // Setting the selection can raise SelectedIndexChanged and so run UpdateAnalysis
            // again. This keeps the tree in step with the restored indicator.
            comboBoxIndicator.SelectedItem = _selected_indicator;
            base.UpdateContent();
        }

        /// <summary>
        /// Aktualisiert die Analyse
        /// </summary>
        public override void UpdateAnalysis()
        {
            treeViewAnalysis.Nodes.Clear();
            treeViewAnalysis.ImageList = H2Dyn.GetImageList(Model.Language);
            // The value is null when nothing is selected, and that null is what gets passed on
            // below.
            _selected_indicator = comboBoxIndicator.SelectedItem as IObjectDefinition;
            _reports.Clear();
            // Only the definitions of the returned occurrences are kept, one per occurrence.
            List<IObjectOccurrence> reports = FindReportsWith(_selected_indicator, true);
            foreach (IObjectOccurrence occurrence in reports)
            {
                IObjectDefinition report = occurrence.ObjectDefinition;
                _reports.Add(report);
            }
            foreach (IObjectDefinition report in _reports)
            {
                TreeNode node = new TreeNode(report.Name);
                // The tag carries the report definition so code working with a node can reach the
                // object it shows.
                node.Tag = report;
                node.ImageIndex = H2Dyn.GetImageIndex(report);
                // Using the same index keeps the icon from changing when the node is selected.
                node.SelectedImageIndex = node.ImageIndex;
                treeViewAnalysis.Nodes.Add(node);
            }
            base.UpdateAnalysis();
        }

        // Private Methods (1) 

        private void comboBoxIndicator_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateAnalysis();
        }

        #endregion Methods 

        public class TreeNodeSorter : IComparer
        {
            #region Methods (1) 

            // Public Methods (1) 

            public int Compare(object x, object y)
            {
                TreeNode x_node = x as TreeNode;
                TreeNode y_node = y as TreeNode;
                if (x_node == null || y_node == null)
                {
                    // Anything that is not a TreeNode counts as equal, so it keeps no defined
                    // order.
                    return 0;
                }
                else
                {
                    // This is a culture-aware string comparison, so "apple" sorts before "Banana".
                    return x_node.Text.CompareTo(y_node.Text);
                }
            }

            #endregion Methods 
        }
    }
}
