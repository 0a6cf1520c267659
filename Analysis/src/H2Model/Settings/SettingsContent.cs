/*
 * Provides a settings page for one model. It shows the model's name and language read-only and
 * lets the user assign object type definitions to four roles: dimension, indicator, report and
 * addressee. The constructor takes the ModelSettings entry that the parent's stock holds for the
 * parent's model and caches that model and its language. OnInitUI fills the four combo boxes and
 * preselects the stored choices. ValidInput refuses the page while any box lacks a selection, and
 * ApplyChanges writes all four selections into the ModelSettings entry before deferring to the
 * base class.
 */
using BaseGeneric;
using Session.PlugIns;

using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;


namespace Analysis.H2Model.Settings
{
  class SettingsContent : PlugInFriendlySettingsUserControl
  {
    private ILanguage _language;
    private IModel _model;
    private ModelSettings _model_settings;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.groupBoxModel = new System.Windows.Forms.GroupBox();
      this.splitContainerModel = new System.Windows.Forms.SplitContainer();
      this.labelModel = new System.Windows.Forms.Label();
      this.textBoxModel = new System.Windows.Forms.TextBox();
      this.labelLanguage = new System.Windows.Forms.Label();
      this.textBoxLanguage = new System.Windows.Forms.TextBox();
      this.groupBoxOTDs = new System.Windows.Forms.GroupBox();
      this.splitContainerOTDs = new System.Windows.Forms.SplitContainer();
      this.comboBoxDimensionOTD = new System.Windows.Forms.ComboBox();
      this.comboBoxIndicatorOTD = new System.Windows.Forms.ComboBox();
      this.labelDimensionOTD = new System.Windows.Forms.Label();
      this.labelIndicatorOTD = new System.Windows.Forms.Label();
      this.comboBoxReportOTD = new System.Windows.Forms.ComboBox();
      this.labelReportOTD = new System.Windows.Forms.Label();
      this.labelAddresseeOTD = new System.Windows.Forms.Label();
      this.comboBoxAddresseeOTD = new System.Windows.Forms.ComboBox();
      this.groupBoxModel.SuspendLayout();
      this.splitContainerModel.Panel1.SuspendLayout();
      this.splitContainerModel.Panel2.SuspendLayout();
      this.splitContainerModel.SuspendLayout();
      this.groupBoxOTDs.SuspendLayout();
      this.splitContainerOTDs.Panel1.SuspendLayout();
      this.splitContainerOTDs.Panel2.SuspendLayout();
      this.splitContainerOTDs.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxModel
      // 
      this.groupBoxModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxModel.Controls.Add(this.splitContainerModel);
      this.groupBoxModel.Location = new System.Drawing.Point(0, 0);
      this.groupBoxModel.Name = "groupBoxModel";
      this.groupBoxModel.Size = new System.Drawing.Size(384, 45);
      this.groupBoxModel.TabIndex = 0;
      this.groupBoxModel.TabStop = false;
      this.groupBoxModel.Text = "Modellinformationen";
      // 
      // splitContainerModel
      // 
      this.splitContainerModel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerModel.Location = new System.Drawing.Point(3, 16);
      this.splitContainerModel.Name = "splitContainerModel";
      // 
      // splitContainerModel.Panel1
      // 
      this.splitContainerModel.Panel1.Controls.Add(this.labelModel);
      this.splitContainerModel.Panel1.Controls.Add(this.textBoxModel);
      // 
      // splitContainerModel.Panel2
      // 
      this.splitContainerModel.Panel2.Controls.Add(this.labelLanguage);
      this.splitContainerModel.Panel2.Controls.Add(this.textBoxLanguage);
      this.splitContainerModel.Size = new System.Drawing.Size(378, 26);
      this.splitContainerModel.SplitterDistance = 187;
      this.splitContainerModel.TabIndex = 0;
      // 
      // labelModel
      // 
      this.labelModel.AutoSize = true;
      this.labelModel.Location = new System.Drawing.Point(3, 6);
      this.labelModel.Name = "labelModel";
      this.labelModel.Size = new System.Drawing.Size(41, 13);
      this.labelModel.TabIndex = 0;
      this.labelModel.Text = "Modell:";
      // 
      // textBoxModel
      // 
      this.textBoxModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxModel.Location = new System.Drawing.Point(50, 3);
      this.textBoxModel.Name = "textBoxModel";
      this.textBoxModel.ReadOnly = true;
      this.textBoxModel.Size = new System.Drawing.Size(134, 20);
      this.textBoxModel.TabIndex = 1;
      // 
      // labelLanguage
      // 
      this.labelLanguage.AutoSize = true;
      this.labelLanguage.Location = new System.Drawing.Point(3, 6);
      this.labelLanguage.Name = "labelLanguage";
      this.labelLanguage.Size = new System.Drawing.Size(50, 13);
      this.labelLanguage.TabIndex = 0;
      this.labelLanguage.Text = "Sprache:";
      // 
      // textBoxLanguage
      // 
      this.textBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLanguage.Location = new System.Drawing.Point(59, 3);
      this.textBoxLanguage.Name = "textBoxLanguage";
      this.textBoxLanguage.ReadOnly = true;
      this.textBoxLanguage.Size = new System.Drawing.Size(125, 20);
      this.textBoxLanguage.TabIndex = 1;
      // 
      // groupBoxOTDs
      // 
      this.groupBoxOTDs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxOTDs.Controls.Add(this.splitContainerOTDs);
      this.groupBoxOTDs.Location = new System.Drawing.Point(0, 51);
      this.groupBoxOTDs.Name = "groupBoxOTDs";
      this.groupBoxOTDs.Size = new System.Drawing.Size(384, 73);
      this.groupBoxOTDs.TabIndex = 1;
      this.groupBoxOTDs.TabStop = false;
      this.groupBoxOTDs.Text = "Objekttypen";
      // 
      // splitContainerOTDs
      // 
      this.splitContainerOTDs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerOTDs.Location = new System.Drawing.Point(3, 16);
      this.splitContainerOTDs.Name = "splitContainerOTDs";
      // 
      // splitContainerOTDs.Panel1
      // 
      this.splitContainerOTDs.Panel1.Controls.Add(this.comboBoxDimensionOTD);
      this.splitContainerOTDs.Panel1.Controls.Add(this.comboBoxIndicatorOTD);
      this.splitContainerOTDs.Panel1.Controls.Add(this.labelDimensionOTD);
      this.splitContainerOTDs.Panel1.Controls.Add(this.labelIndicatorOTD);
      // 
      // splitContainerOTDs.Panel2
      // 
      this.splitContainerOTDs.Panel2.Controls.Add(this.comboBoxAddresseeOTD);
      this.splitContainerOTDs.Panel2.Controls.Add(this.labelAddresseeOTD);
      this.splitContainerOTDs.Panel2.Controls.Add(this.comboBoxReportOTD);
      this.splitContainerOTDs.Panel2.Controls.Add(this.labelReportOTD);
      this.splitContainerOTDs.Size = new System.Drawing.Size(378, 54);
      this.splitContainerOTDs.SplitterDistance = 187;
      this.splitContainerOTDs.TabIndex = 0;
      // 
      // comboBoxDimensionOTD
      // 
      this.comboBoxDimensionOTD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxDimensionOTD.FormattingEnabled = true;
      this.comboBoxDimensionOTD.Location = new System.Drawing.Point(68, 3);
      this.comboBoxDimensionOTD.Name = "comboBoxDimensionOTD";
      this.comboBoxDimensionOTD.Size = new System.Drawing.Size(116, 21);
      this.comboBoxDimensionOTD.TabIndex = 1;
      // 
      // comboBoxIndicatorOTD
      // 
      this.comboBoxIndicatorOTD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxIndicatorOTD.FormattingEnabled = true;
      this.comboBoxIndicatorOTD.Location = new System.Drawing.Point(63, 30);
      this.comboBoxIndicatorOTD.Name = "comboBoxIndicatorOTD";
      this.comboBoxIndicatorOTD.Size = new System.Drawing.Size(121, 21);
      this.comboBoxIndicatorOTD.TabIndex = 3;
      // 
      // labelDimensionOTD
      // 
      this.labelDimensionOTD.AutoSize = true;
      this.labelDimensionOTD.Location = new System.Drawing.Point(3, 6);
      this.labelDimensionOTD.Name = "labelDimensionOTD";
      this.labelDimensionOTD.Size = new System.Drawing.Size(59, 13);
      this.labelDimensionOTD.TabIndex = 0;
      this.labelDimensionOTD.Text = "Dimension:";
      // 
      // labelIndicatorOTD
      // 
      this.labelIndicatorOTD.AutoSize = true;
      this.labelIndicatorOTD.Location = new System.Drawing.Point(3, 33);
      this.labelIndicatorOTD.Name = "labelIndicatorOTD";
      this.labelIndicatorOTD.Size = new System.Drawing.Size(54, 13);
      this.labelIndicatorOTD.TabIndex = 2;
      this.labelIndicatorOTD.Text = "Kennzahl:";
      // 
      // comboBoxReportOTD
      // 
      this.comboBoxReportOTD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxReportOTD.FormattingEnabled = true;
      this.comboBoxReportOTD.Location = new System.Drawing.Point(52, 3);
      this.comboBoxReportOTD.Name = "comboBoxReportOTD";
      this.comboBoxReportOTD.Size = new System.Drawing.Size(132, 21);
      this.comboBoxReportOTD.TabIndex = 1;
      // 
      // labelReportOTD
      // 
      this.labelReportOTD.AutoSize = true;
      this.labelReportOTD.Location = new System.Drawing.Point(3, 6);
      this.labelReportOTD.Name = "labelReportOTD";
      this.labelReportOTD.Size = new System.Drawing.Size(43, 13);
      this.labelReportOTD.TabIndex = 0;
      this.labelReportOTD.Text = "Bericht:";
      // 
      // labelAddresseeOTD
      // 
      this.labelAddresseeOTD.AutoSize = true;
      this.labelAddresseeOTD.Location = new System.Drawing.Point(3, 33);
      this.labelAddresseeOTD.Name = "labelAddresseeOTD";
      this.labelAddresseeOTD.Size = new System.Drawing.Size(51, 13);
      this.labelAddresseeOTD.TabIndex = 2;
      this.labelAddresseeOTD.Text = "Adressat:";
      // 
      // comboBoxAddresseeOTD
      // 
      this.comboBoxAddresseeOTD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxAddresseeOTD.FormattingEnabled = true;
      this.comboBoxAddresseeOTD.Location = new System.Drawing.Point(60, 30);
      this.comboBoxAddresseeOTD.Name = "comboBoxAddresseeOTD";
      this.comboBoxAddresseeOTD.Size = new System.Drawing.Size(124, 21);
      this.comboBoxAddresseeOTD.TabIndex = 3;
      // 
      // SettingsContent
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.groupBoxOTDs);
      this.Controls.Add(this.groupBoxModel);
      this.Name = "SettingsContent";
      this.Size = new System.Drawing.Size(384, 124);
      this.groupBoxModel.ResumeLayout(false);
      this.splitContainerModel.Panel1.ResumeLayout(false);
      this.splitContainerModel.Panel1.PerformLayout();
      this.splitContainerModel.Panel2.ResumeLayout(false);
      this.splitContainerModel.Panel2.PerformLayout();
      this.splitContainerModel.ResumeLayout(false);
      this.groupBoxOTDs.ResumeLayout(false);
      this.splitContainerOTDs.Panel1.ResumeLayout(false);
      this.splitContainerOTDs.Panel1.PerformLayout();
      this.splitContainerOTDs.Panel2.ResumeLayout(false);
      this.splitContainerOTDs.Panel2.PerformLayout();
      this.splitContainerOTDs.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #region Controls

    private System.Windows.Forms.GroupBox groupBoxModel;
    private System.Windows.Forms.SplitContainer splitContainerModel;

    private System.Windows.Forms.Label labelModel;
    private System.Windows.Forms.TextBox textBoxModel;
    private System.Windows.Forms.Label labelLanguage;
    private System.Windows.Forms.TextBox textBoxLanguage;

    private System.Windows.Forms.GroupBox groupBoxOTDs;
    private System.Windows.Forms.SplitContainer splitContainerOTDs;

    private System.Windows.Forms.ComboBox comboBoxDimensionOTD;
    private System.Windows.Forms.Label labelDimensionOTD;
    private System.Windows.Forms.ComboBox comboBoxIndicatorOTD;
    private System.Windows.Forms.Label labelIndicatorOTD;
    private System.Windows.Forms.ComboBox comboBoxReportOTD;
    private System.Windows.Forms.Label labelReportOTD;
    private System.Windows.Forms.ComboBox comboBoxAddresseeOTD;
    private System.Windows.Forms.Label labelAddresseeOTD;

    #endregion

    #region construction and destruction

    /// <summary>
    /// Skips InitializeComponent and the settings lookup, so every control and cached field stays
    /// null with this constructor.
    /// </summary>
    private SettingsContent() : base((PlugInFriendlySettingsForm)null)
    {
    }

    public SettingsContent(SettingsForm parent) : base(parent)
    {
      InitializeComponent();
      // Runs after InitializeComponent, so the designer layout, including the 384 by 124 size,
      // already exists.
      CaptureDesiredSize();

      // The stock settings are indexed by the parent's model; Model and Language below are read
      // from this entry, not taken from the parent directly.
      _model_settings = parent.Stock.Settings[parent.Model];
      _model = _model_settings.Model;
      _language = _model.Language;
    }

    #endregion

    #region access

    public ILanguage Language
    {
      get { return _language; }
    }

    public IModel Model
    {
      get { return _model; }
    }

    public ModelSettings ModelSettings
    {
      get { return _model_settings; }
    }


    #endregion

    #region overrides

    protected override void OnInitUI(object sender, System.EventArgs e)
    {
      base.OnInitUI(sender, e);

      textBoxModel.Text = _model.Name;
      textBoxLanguage.Text = _language.Name;

      // Every combo box receives the same full list of the language's object type definitions, so
      // nothing stops one type from being picked for several roles.
      foreach (IObjectTypeDefinition otd in _language.ObjectTypeDefinitions)
      {
        comboBoxDimensionOTD.Items.Add(otd);
        comboBoxIndicatorOTD.Items.Add(otd);
        comboBoxReportOTD.Items.Add(otd);
        comboBoxAddresseeOTD.Items.Add(otd);
      }

      // A stored null leaves its box without a selection, which ValidInput then rejects until the
      // user picks a type.
      comboBoxDimensionOTD.SelectedItem = _model_settings.DimensionOTD;
      comboBoxIndicatorOTD.SelectedItem = _model_settings.IndicatorOTD;
      comboBoxReportOTD.SelectedItem = _model_settings.ReportOTD;
      comboBoxAddresseeOTD.SelectedItem = _model_settings.AddresseeOTD;

      UpdateUI();
    }

    protected override void OnUpdateUI(object sender, System.EventArgs e)
    {
      base.OnUpdateUI(sender, e);
    }

    public override bool ValidInput()
    {
      // The as cast yields null both when nothing is selected and when the item is not an object
      // type definition.
      IObjectTypeDefinition dotd = comboBoxDimensionOTD.SelectedItem as IObjectTypeDefinition;
      IObjectTypeDefinition iotd = comboBoxIndicatorOTD.SelectedItem as IObjectTypeDefinition;
      IObjectTypeDefinition rotd = comboBoxReportOTD.SelectedItem as IObjectTypeDefinition;
      IObjectTypeDefinition aotd = comboBoxAddresseeOTD.SelectedItem as IObjectTypeDefinition;

      if (dotd == null) return false;
      if (iotd == null) return false;
      if (rotd == null) return false;
      if (aotd == null) return false;

      // The base check is reached only when all four roles have a selection.
      return base.ValidInput();
    }

    public override bool ApplyChanges()
    {
      // No null check is made here, so this relies on ValidInput having passed; otherwise null
      // would be stored for an empty box.
      _model_settings.DimensionOTD = comboBoxDimensionOTD.SelectedItem as IObjectTypeDefinition;
      _model_settings.IndicatorOTD = comboBoxIndicatorOTD.SelectedItem as IObjectTypeDefinition;
      _model_settings.ReportOTD = comboBoxReportOTD.SelectedItem as IObjectTypeDefinition;
      _model_settings.AddresseeOTD = comboBoxAddresseeOTD.SelectedItem as IObjectTypeDefinition;
      return base.ApplyChanges();
    }

    #endregion
  }
}
