/*
 * Counts how often each object definition of a chosen object type occurs across all reports, and
 * draws those counts as columns in a column diagram. The two radio buttons choose between the
 * dimension and the indicator object type held in ModelSettings. UpdateAnalysis calls SnapObjects
 * to rebuild the report list and the per-definition counts, sorted from highest to lowest. It then
 * replaces every diagram column and scales the diagram to the number of reports. Toggling the
 * option reruns this path and repaints.
 */
using System.Collections.Generic;
using BaseGeneric;

using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

using Analysis.Utils;
using Analysis.H2Model.BaseClasses;

namespace Analysis.H2Model
{
  class DistributionChartContent : BaseContent
  {
    private System.Collections.Generic.List<IObjectDefinition> _reports;
    /// <summary>
    /// One entry per distinct object definition, pairing it with its number of occurrences; after
    /// SnapObjects it is sorted by count, highest first.
    /// </summary>
    private System.Collections.Generic.List<Pair<IObjectDefinition, int>> _objects_counts;
    private ColumnDiagramControl _diagram_control;

    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBoxOptions = new System.Windows.Forms.GroupBox();
      this.radioButtonDimensions = new System.Windows.Forms.RadioButton();
      this.radioButtonIndicators = new System.Windows.Forms.RadioButton();
      this.groupBoxAnalysis = new System.Windows.Forms.GroupBox();
      this.panelAnalysis = new System.Windows.Forms.Panel();
      this.groupBoxOptions.SuspendLayout();
      this.groupBoxAnalysis.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxOptions
      // 
      this.groupBoxOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxOptions.Controls.Add(this.radioButtonIndicators);
      this.groupBoxOptions.Controls.Add(this.radioButtonDimensions);
      this.groupBoxOptions.Location = new System.Drawing.Point(0, 0);
      this.groupBoxOptions.Name = "groupBoxOptions";
      this.groupBoxOptions.Size = new System.Drawing.Size(256, 42);
      this.groupBoxOptions.TabIndex = 0;
      this.groupBoxOptions.TabStop = false;
      this.groupBoxOptions.Text = "Optionen";
      // 
      // radioButtonDimensions
      // 
      this.radioButtonDimensions.AutoSize = true;
      this.radioButtonDimensions.Location = new System.Drawing.Point(6, 19);
      this.radioButtonDimensions.Name = "radioButtonDimensions";
      this.radioButtonDimensions.Size = new System.Drawing.Size(86, 17);
      this.radioButtonDimensions.TabIndex = 0;
      this.radioButtonDimensions.Text = "Dimensionen";
      this.radioButtonDimensions.UseVisualStyleBackColor = true;
      // 
      // radioButtonIndicators
      // 
      this.radioButtonIndicators.AutoSize = true;
      this.radioButtonIndicators.Checked = true;
      this.radioButtonIndicators.Location = new System.Drawing.Point(98, 19);
      this.radioButtonIndicators.Name = "radioButtonIndicators";
      this.radioButtonIndicators.Size = new System.Drawing.Size(81, 17);
      this.radioButtonIndicators.TabIndex = 0;
      this.radioButtonIndicators.TabStop = true;
      this.radioButtonIndicators.Text = "Kennzahlen";
      this.radioButtonIndicators.UseVisualStyleBackColor = true;
      // 
      // groupBoxAnalysis
      // 
      this.groupBoxAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxAnalysis.Controls.Add(this.panelAnalysis);
      this.groupBoxAnalysis.Location = new System.Drawing.Point(0, 48);
      this.groupBoxAnalysis.Name = "groupBoxAnalysis";
      this.groupBoxAnalysis.Size = new System.Drawing.Size(256, 208);
      this.groupBoxAnalysis.TabIndex = 1;
      this.groupBoxAnalysis.TabStop = false;
      this.groupBoxAnalysis.Text = "Analyse";
      // 
      // panelAnalysis
      // 
      this.panelAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelAnalysis.Location = new System.Drawing.Point(3, 16);
      this.panelAnalysis.Name = "panelAnalysis";
      this.panelAnalysis.Size = new System.Drawing.Size(250, 189);
      this.panelAnalysis.TabIndex = 0;
      // 
      // DistributionChartContent
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.groupBoxAnalysis);
      this.Controls.Add(this.groupBoxOptions);
      this.Name = "DistributionChartContent";
      this.groupBoxOptions.ResumeLayout(false);
      this.groupBoxOptions.PerformLayout();
      this.groupBoxAnalysis.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox groupBoxOptions;
    private System.Windows.Forms.RadioButton radioButtonDimensions;
    private System.Windows.Forms.RadioButton radioButtonIndicators;
    private System.Windows.Forms.GroupBox groupBoxAnalysis;
    private System.Windows.Forms.Panel panelAnalysis;

    #region (de-)construction

    /// <summary>
    /// Calls only InitializeComponent, so the lists and the diagram control stay null with this
    /// constructor.
    /// </summary>
    private DistributionChartContent() : base(null)
    {
      InitializeComponent();
    }

    public DistributionChartContent(MainForm parent) : base(parent)
    {
      InitializeComponent();

      _reports = new List<IObjectDefinition>();
      _objects_counts = new List<Pair<IObjectDefinition, int>>();

      _diagram_control = new ColumnDiagramControl(this);
      panelAnalysis.Controls.Add(_diagram_control);
      _diagram_control.Dock = System.Windows.Forms.DockStyle.Fill;
      _diagram_control.HeadLine = "Verteilungen";

      // Only the dimensions button gets a handler, but both buttons sit in groupBoxOptions and so
      // exclude each other. Picking either one flips radioButtonDimensions.Checked, which makes
      // this handler run for both choices.
      radioButtonDimensions.CheckedChanged += new System.EventHandler(radioButtonDimensions_CheckedChanged);
    }

    #endregion

    #region overrides

    public override void UpdateContent()
    {
      base.UpdateContent();
    }

    public override void UpdateAnalysis()
    {
      IObjectTypeDefinition otd = radioButtonDimensions.Checked ? ModelSettings.DimensionOTD : ModelSettings.IndicatorOTD;
      SnapObjects(otd);
      _diagram_control.Columns.Clear();
      for (int i = 0; i < _objects_counts.Count; i++)
      {
        Pair<IObjectDefinition, int> od_count = _objects_counts[i];
        IObjectDefinition od = od_count.First;
        int count = od_count.Second;
        // The column index follows the sorted order, so column 0 is the most frequent definition.
        ColumnDiagramControl.Column column = new ColumnDiagramControl.Column(i, count);
        column.Name = od.Name;
        _diagram_control.Columns.Add(column);
      }
      // The scale maximum is the number of reports, while a column value counts occurrences.
      _diagram_control.MaxPossibleVal = _reports.Count;
      _diagram_control.HeadLine = radioButtonDimensions.Checked ? "Dimensionen" : "Kennzahlen";
      base.UpdateAnalysis();
    }

    #endregion

    #region helpers

    private class MyComparer : IComparer<Pair<IObjectDefinition,int>>
    {
      #region IComparer_Objekttyp-Vorkommen Members

      /// <summary>
      /// Reversing the usual sign sorts descending; equal counts compare as 0, and List.Sort is not
      /// stable, so tied definitions have no fixed order.
      /// </summary>
      public int Compare(Pair<IObjectDefinition, int> x, Pair<IObjectDefinition, int> y)
      {
        if (x.Second > y.Second) return -1;
        if (x.Second < y.Second) return 1;
        return 0;
      }

      #endregion
    }

    private void SnapObjects(IObjectTypeDefinition otd)
    {
      _reports.Clear();
      _objects_counts.Clear();

      Dictionary<IObjectDefinition, int> tmp = new Dictionary<IObjectDefinition, int>();

      _reports = FindReports();
      foreach (IObjectDefinition report in _reports)
      {
        List<IObjectOccurrence> ao = FindObjects(otd, report, false);
        // Every occurrence adds one, so a definition that occurs twice in one report and once in
        // another ends with a count of 3.
        foreach (IObjectOccurrence oo in ao)
        {
          IObjectDefinition od = oo.ObjectDefinition;
          if (!tmp.ContainsKey(od))
          {
            tmp.Add(od, 0);
          }
          tmp[od] = tmp[od] + 1;
        }
      }

      // Dictionary key order is undefined, which is why the list is sorted afterwards.
      foreach (IObjectDefinition od in tmp.Keys)
      {
        _objects_counts.Add(new Pair<IObjectDefinition, int>(od, tmp[od]));
      }

      _objects_counts.Sort(new MyComparer());
    }

    private void radioButtonDimensions_CheckedChanged(object sender, System.EventArgs e)
    {
      UpdateAnalysis();
      // Refresh repaints the diagram with the columns that UpdateAnalysis just rebuilt.
      _diagram_control.Refresh();
    }

    #endregion
  }
}
