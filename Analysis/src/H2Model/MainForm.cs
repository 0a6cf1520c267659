/*
 * Shows a modal dialog for one model. It displays the model's name and language read-only, and
 * fills three tabs with content controls that each receive this form as their parent. While the
 * form is open it observes the Settings object of the H2ModelAnalysis it was given. Every change
 * notice runs UpdateContent, which refreshes the content of each tab. The settings button opens
 * SettingsForm for the same plug-in and model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BaseGeneric.Observer;
using Analysis.H2Model.BaseClasses;
using BaseUI.GUI;

using RemoteObjects.ObjectTree.Model;


namespace Analysis.H2Model
{
internal class MainForm : Session.PlugIns.PlugInFriendlyForm, IObserver
{

  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.GroupBox groupBoxModel;
  private System.Windows.Forms.SplitContainer splitContainerModel;
  private System.Windows.Forms.TextBox textBoxModel;
  private System.Windows.Forms.Label labelModel;
  private System.Windows.Forms.TextBox textBoxLanguage;
  private System.Windows.Forms.Label labelLanguage;
  private System.Windows.Forms.TabControl tabControlAnalysis;
  private System.Windows.Forms.TabPage tabPage1;
  private System.Windows.Forms.TabPage tabPage2;
  private System.Windows.Forms.Button buttonSettings;
  private System.Windows.Forms.Button buttonClose;
  private System.Windows.Forms.TabPage tabPage3;

  /// <summary>
  /// _stock supplies the Settings this form observes and is passed on to SettingsForm; _model is
  /// the model shown in the header fields and also handed to SettingsForm.
  /// </summary>
  private H2ModelAnalysis _stock;
  private IModel _model;

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

#region Vom Windows Form-Designer generierter Code

/// <summary>
/// Erforderliche Methode für die Designerunterstützung.
/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
/// </summary>
private void InitializeComponent()
{
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
  this.groupBoxModel = new System.Windows.Forms.GroupBox();
  this.splitContainerModel = new System.Windows.Forms.SplitContainer();
  this.textBoxModel = new System.Windows.Forms.TextBox();
  this.labelModel = new System.Windows.Forms.Label();
  this.textBoxLanguage = new System.Windows.Forms.TextBox();
  this.labelLanguage = new System.Windows.Forms.Label();
  this.tabControlAnalysis = new System.Windows.Forms.TabControl();
  this.tabPage1 = new System.Windows.Forms.TabPage();
  this.tabPage2 = new System.Windows.Forms.TabPage();
  this.tabPage3 = new System.Windows.Forms.TabPage();
  this.buttonSettings = new System.Windows.Forms.Button();
  this.buttonClose = new System.Windows.Forms.Button();
  this.groupBoxModel.SuspendLayout();
  this.splitContainerModel.Panel1.SuspendLayout();
  this.splitContainerModel.Panel2.SuspendLayout();
  this.splitContainerModel.SuspendLayout();
  this.tabControlAnalysis.SuspendLayout();
  this.SuspendLayout();
  // 
  // groupBoxModel
  // 
  this.groupBoxModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
  this.groupBoxModel.Controls.Add(this.splitContainerModel);
  this.groupBoxModel.Location = new System.Drawing.Point(12, 12);
  this.groupBoxModel.Name = "groupBoxModel";
  this.groupBoxModel.Size = new System.Drawing.Size(480, 45);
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
  this.splitContainerModel.Panel1.Controls.Add(this.textBoxModel);
  this.splitContainerModel.Panel1.Controls.Add(this.labelModel);
  // 
  // splitContainerModel.Panel2
  // 
  this.splitContainerModel.Panel2.Controls.Add(this.textBoxLanguage);
  this.splitContainerModel.Panel2.Controls.Add(this.labelLanguage);
  this.splitContainerModel.Size = new System.Drawing.Size(474, 26);
  this.splitContainerModel.SplitterDistance = 236;
  this.splitContainerModel.TabIndex = 0;
  // 
  // textBoxModel
  // 
  this.textBoxModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
  this.textBoxModel.Location = new System.Drawing.Point(50, 3);
  this.textBoxModel.Name = "textBoxModel";
  this.textBoxModel.ReadOnly = true;
  this.textBoxModel.Size = new System.Drawing.Size(183, 20);
  this.textBoxModel.TabIndex = 1;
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
  // textBoxLanguage
  // 
  this.textBoxLanguage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
  this.textBoxLanguage.Location = new System.Drawing.Point(59, 3);
  this.textBoxLanguage.Name = "textBoxLanguage";
  this.textBoxLanguage.ReadOnly = true;
  this.textBoxLanguage.Size = new System.Drawing.Size(172, 20);
  this.textBoxLanguage.TabIndex = 1;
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
  // tabControlAnalysis
  // 
  this.tabControlAnalysis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
  this.tabControlAnalysis.Controls.Add(this.tabPage1);
  this.tabControlAnalysis.Controls.Add(this.tabPage2);
  this.tabControlAnalysis.Controls.Add(this.tabPage3);
  this.tabControlAnalysis.Location = new System.Drawing.Point(12, 63);
  this.tabControlAnalysis.Multiline = true;
  this.tabControlAnalysis.Name = "tabControlAnalysis";
  this.tabControlAnalysis.SelectedIndex = 0;
  this.tabControlAnalysis.Size = new System.Drawing.Size(480, 253);
  this.tabControlAnalysis.TabIndex = 1;
  // 
  // tabPage1
  // 
  this.tabPage1.Location = new System.Drawing.Point(4, 40);
  this.tabPage1.Name = "tabPage1";
  this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
  this.tabPage1.Size = new System.Drawing.Size(472, 209);
  this.tabPage1.TabIndex = 0;
  this.tabPage1.Text = "Kennzahlen-/Dimensionen-Verteilung";
  this.tabPage1.UseVisualStyleBackColor = true;
  // 
  // tabPage2
  // 
  this.tabPage2.Location = new System.Drawing.Point(4, 40);
  this.tabPage2.Name = "tabPage2";
  this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
  this.tabPage2.Size = new System.Drawing.Size(472, 209);
  this.tabPage2.TabIndex = 1;
  this.tabPage2.Text = "Kennzahlen-Berichts-Zuordnung";
  this.tabPage2.UseVisualStyleBackColor = true;
  // 
  // tabPage3
  // 
  this.tabPage3.Location = new System.Drawing.Point(4, 40);
  this.tabPage3.Name = "tabPage3";
  this.tabPage3.Size = new System.Drawing.Size(472, 209);
  this.tabPage3.TabIndex = 2;
  this.tabPage3.Text = "Berichts-Empfänger-Zuordnung";
  this.tabPage3.UseVisualStyleBackColor = true;
  // 
  // buttonSettings
  // 
  this.buttonSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
  this.buttonSettings.AutoSize = true;
  this.buttonSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
  this.buttonSettings.Location = new System.Drawing.Point(12, 322);
  this.buttonSettings.Name = "buttonSettings";
  this.buttonSettings.Size = new System.Drawing.Size(89, 23);
  this.buttonSettings.TabIndex = 2;
  this.buttonSettings.Text = "Ein&stellungen...";
  this.buttonSettings.UseVisualStyleBackColor = true;
  // 
  // buttonClose
  // 
  this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
  this.buttonClose.AutoSize = true;
  this.buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
  this.buttonClose.Location = new System.Drawing.Point(428, 322);
  this.buttonClose.Name = "buttonClose";
  this.buttonClose.Size = new System.Drawing.Size(64, 23);
  this.buttonClose.TabIndex = 3;
  this.buttonClose.Text = "S&chließen";
  this.buttonClose.UseVisualStyleBackColor = true;
  // 
  // MainForm
  // 
  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
  this.ClientSize = new System.Drawing.Size(504, 357);
  this.Controls.Add(this.buttonClose);
  this.Controls.Add(this.buttonSettings);
  this.Controls.Add(this.tabControlAnalysis);
  this.Controls.Add(this.groupBoxModel);
  this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
  this.Name = "MainForm";
  this.ShowIcon = false;
  this.ShowInTaskbar = false;
  this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
  this.Text = "H2 for Reporting - Berichtsanalyse";
  this.groupBoxModel.ResumeLayout(false);
  this.splitContainerModel.Panel1.ResumeLayout(false);
  this.splitContainerModel.Panel1.PerformLayout();
  this.splitContainerModel.Panel2.ResumeLayout(false);
  this.splitContainerModel.Panel2.PerformLayout();
  this.splitContainerModel.ResumeLayout(false);
  this.tabControlAnalysis.ResumeLayout(false);
  this.ResumeLayout(false);
  this.PerformLayout();

}

#endregion

  /// <summary>
  /// Builds only the controls: no stock, model, tab contents or button handlers are set, so this
  /// instance holds none of the state the other members read.
  /// </summary>
  private MainForm() : base()
  {
    InitializeComponent();
  }

  public MainForm(H2ModelAnalysis stock, IModel model) : base()
  {
    InitializeComponent();

    // initalize state
    _stock = stock;
    _model = model;

    // fill analysis tabs
    textBoxModel.Text = _model.Name;
    textBoxLanguage.Text = _model.Language.Name;

    // Each tab receives exactly one content control here, which UpdateContent relies on when it
    // reads Controls[0] of every tab.
    FillTabPage(tabPage1, new DistributionChartContent(this));
    FillTabPage(tabPage2, new IndicatorAnalysisContent(this));
    FillTabPage(tabPage3, new ReportAddresseeContent(this));

    // register events
    buttonSettings.Click += new EventHandler(buttonSettings_Click);
    buttonClose.Click += new EventHandler(buttonClose_Click);
  }

  public H2ModelAnalysis Stock
  {
    get
    {
      return _stock;
    }
  }

  public IModel Model
  {
    get
    {
      return _model;
    }
  }

  /// <summary>
  /// Erzeugt und fügt optisch einer Tab-Seite eine innenliegende Content-Seite hinzu.
  /// </summary>
  /// <param name="tab_page">Tab-Seite</param>
  /// <param name="control">Control der Content-Seite</param>
  private void FillTabPage(
    TabPage tab_page,
    Session.PlugIns.PlugInFriendlyUserControl control)
  {
    // add control as content to tab
    tab_page.Controls.Add(control);

    // set display attributes
    control.Dock = DockStyle.Fill;
  }

  public void UpdateContent()
  {
    // Walks the tabs in order and refreshes whichever holds a BaseContent as its first control;
    // any other control type is skipped by the as-cast.
    for (int tab_page_i = 0; tab_page_i < tabControlAnalysis.TabPages.Count; tab_page_i++)
    {
      TabPage tab_page = tabControlAnalysis.TabPages[tab_page_i];
      BaseContent content = tab_page.Controls[0] as BaseContent;
      if (content != null)
      {
        content.UpdateContent();
      }
    }
  }

  #region IObserver Member

  public void NotifyOnChange(IObservable ooi)
  {
    UpdateContent();
  }

  /// <summary>
  /// Destruction notices need no action here; the form detaches itself from the settings in
  /// OnClosed.
  /// </summary>
  public void NotifyOnDestruct(IObservable ooi)
  {
  }

  #endregion

  /// <summary>
  /// Registration waits until the form is visible and is undone in OnClosed, so the settings notify
  /// this form only while it is open; the UpdateContent call here fills the tabs once without
  /// waiting for a first change.
  /// </summary>
  protected override void OnShown(EventArgs e)
  {
    base.OnShown(e);

    // register as observer
    _stock.Settings.RegisterObserver(this);

    UpdateContent();
  }

  protected override void OnClosed(EventArgs e)
  {
    // unregister as observer
    _stock.Settings.UnregisterObserver(this);

    base.OnClosed(e);
  }

  /// <summary>
  /// InitUI and IdentifyMonitoredControls are called in this order before the dialog is shown;
  /// ShowDialog blocks this form until the settings dialog closes.
  /// </summary>
  private void buttonSettings_Click(object sender, EventArgs e)
  {
    Analysis.H2Model.Settings.SettingsForm sf = new Analysis.H2Model.Settings.SettingsForm(_stock, _model);
    sf.InitUI();
    sf.IdentifyMonitoredControls();

    sf.ShowDialog(); // modal
  }

  private void buttonClose_Click(object sender, EventArgs e)
  {
    this.Close();
  }

}


}
