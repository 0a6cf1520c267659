using System.Windows.Forms;

using Session.PlugIns;

using RemoteObjects.ObjectTree.Model;


namespace Analysis.H2Model.Settings
{
/// <summary>
/// Settings dialog of the report analysis for one model (OK / Abbrechen / Übernehmen); its page
/// is a SettingsContent.
/// </summary>
internal class SettingsForm : PlugInFriendlySettingsForm
{

  private H2ModelAnalysis _stock;
  private IModel _model;


  private void InitializeComponent()
  {
    this.SuspendLayout();
    // 
    // SettingsForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.ButtonApplyVisible = true;
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "SettingsForm";
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Einstellungen - Berichtsanalyse";
    this.ResumeLayout(false);
  }

  public SettingsForm(H2ModelAnalysis stock, IModel model)
  {
    InitializeComponent();

    _stock = stock;
    _model = model;

    // Assigned only after stock and model are stored: the page reads them.
    this.Content = new SettingsContent(this);
    this.AutoAdjustSize = true;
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

}


}
