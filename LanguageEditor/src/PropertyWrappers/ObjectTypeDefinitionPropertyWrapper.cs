/*
 * Exposes one object type definition to a property grid. It has the same name, image and
 * description handling as the hierarchy level wrapper, plus a DefineSubmodels switch. Every
 * editable property writes to the definition and flushes it at once, while ID, reference model and
 * language stay read-only.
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
  sealed class ObjectTypeDefinitionPropertyWrapper : PropertyWrapper<IObjectTypeDefinition>
  {
    public ObjectTypeDefinitionPropertyWrapper(IObjectTypeDefinition otd) : base(otd) { }

    // Category = Database information

    [Category("Datenbankinformationen"), ReadOnly(true)]
    public int ID { get { return Obj.ID; } }

    // Category = Allgemeine Einstellungen / General settings

    [Category("Allgemeine Einstellungen")]
    public bool DefineSubmodels
    {
      get { return Obj.DefineSubmodels; }
      // Toggling DefineSubmodels is flushed at once, like the other editable settings.
      set { Obj.DefineSubmodels = value; Obj.FlushAndNotify(); }
    }
    [Category("Allgemeine Einstellungen")]
    public string Name
    {
      get { return Obj.Name; }
      set { Obj.Name = value; Obj.FlushAndNotify(); }
    }
    [Category("Allgemeine Einstellungen")]
    public System.Drawing.Image Image
    {
      // The definition stores its image as bytes, so each read builds a new image from them.
      get { return BaseGeneric.Utils.Image.FromBytes(Obj.Image); }
      // A chosen image is converted to bytes before it is stored and flushed.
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
