/*
 * Exposes one hierarchy level to a property grid. The name, image and description are editable,
 * and each edit is written to the level and flushed at once. The ID, reference model and language
 * are shown read-only.
 */
using RemoteObjects.ObjectTree.Language;
using BaseUI.GUI;
using System.ComponentModel;
using RemoteObjects.ObjectTree;
using System.Drawing;
using BaseGeneric.Utils;

namespace LanguageEditor.PropertyWrappers
{
  /// <summary>
  /// The grid selects Name first when this wrapper is shown.
  /// </summary>
  [DefaultProperty("Name")]
  sealed class HierarchyLevelPropertyWrapper : PropertyWrapper<IHierarchyLevel>
  {
    public HierarchyLevelPropertyWrapper(IHierarchyLevel hl) : base(hl) { }

    // Category = Database information

    [Category("Datenbankinformationen"), ReadOnly(true)]
    public int ID { get { return Obj.ID; } }

    // Category = Allgemeine Einstellungen / General settings

    [Category("Allgemeine Einstellungen")]
    public string Name
    {
      get { return Obj.Name; }
      set { Obj.Name = value; Obj.FlushAndNotify(); }
    }
    [Category("Allgemeine Einstellungen")]
    public System.Drawing.Image Image
    {
      // The level keeps its image as bytes, so a new image is built from them on every read.
      get { return BaseGeneric.Utils.Image.FromBytes(Obj.Image); }
      // A chosen image is turned back into bytes before it is stored and flushed.
      set { Obj.Image = BaseGeneric.Utils.Image.ToBytes(value); Obj.FlushAndNotify(); }
    }
    [Category("Allgemeine Einstellungen")]
    public string Description
    {
      get { return Obj.Description; }
      set { Obj.Description = value; Obj.FlushAndNotify(); }
    }

    // Category = Zusatzinformationen

    [Category("Zusatzinformationen"), ReadOnly(true)]
    public string RefModel { get { return Obj.RefModel.Name; } }

    [Category("Zusatzinformationen"), ReadOnly(true)]
    public string Language { get { return Obj.Language.Name; } }
  }
}
