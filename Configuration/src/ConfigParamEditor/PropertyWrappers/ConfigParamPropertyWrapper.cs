/*
 * Exposes an IConfigParam to a property editor through attributed properties grouped by category.
 * ID and the reference model's name are marked read-only, while Name, Mnemonic, Description and
 * Image read from and write to the wrapped object, which the base class holds as Obj.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using BaseUI.GUI;
using RemoteObjects.ObjectTree;
using Session;
using Session.AppData;
using RemoteObjects.ObjectTree.Configuration;

namespace Configuration.ConfigParamEditor.PropertyWrappers
{
  //
  // Visible Property Wrapper
  //

  internal sealed class ConfigParamPropertyWrapper : PropertyWrapper<IConfigParam>
  {
    /// <summary>
    /// The wrapped parameter is handed to the base class, and every property below reads it back
    /// through Obj.
    /// </summary>
    public ConfigParamPropertyWrapper(IConfigParam cp)
      : base(cp)
    {}

    //
    // Visible Properties: Datenbankinformationen
    //

    [ReadOnly(true)]
    [Category("Datenbankinformationen")]
    public int ID
    {
      get { return Obj.ID; }
    }
    
    //
    // Visible Properties: Allgemeine Einstellungen
    //

    [Category("Allgemeine Einstellungen")]
    public string Name
    {
      get { return Obj.Name; }
      // Each setter assigns and then calls Flush at once. Every single property edit is therefore
      // flushed on its own rather than collected; the same pattern repeats for the properties
      // below.
      set { Obj.Name = value; Obj.Flush(); }
    }

    [Category("Allgemeine Einstellungen")]
    public string Mnemonic
    {
      get { return Obj.Mnemonic; }
      set { Obj.Mnemonic = value; Obj.Flush(); }
    }

    [Category("Allgemeine Einstellungen")]
    public string Description
    {
      get { return Obj.Description; }
      set { Obj.Description = value; Obj.Flush(); }
    }

    [Category("Allgemeine Einstellungen")]
    public Image Image
    {
      get { return Obj.Image; }
      set { Obj.Image = value; Obj.Flush(); }
    }

    //
    // Visible Properties: Zusatzinformationen
    //

    [ReadOnly(true)]
    [Category("Zusatzinformationen")]
    public string RefModel
    {
      // Only the name of the referenced model is shown, so the reference itself cannot be changed
      // from here.
      get { return Obj.RefModel.Name; }
    }
  }
}
