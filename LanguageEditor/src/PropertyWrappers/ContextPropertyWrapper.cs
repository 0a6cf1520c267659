using System.ComponentModel;

using BaseUI.GUI;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using System.Drawing;

namespace LanguageEditor.PropertyWrappers
{
  /// <summary>
  /// Exposes a context's settings to the property grid. Every setter flushes straight to the
  /// server, so each property change is a separate save and notification.
  /// </summary>
  internal sealed class ContextPropertyWrapper : PropertyWrapper<IContext>
  {
    public ContextPropertyWrapper(IContext ct)
      : base(ct)
    {
    }

    /// <summary>
    /// Zugriff auf die Datenbank-ID
    /// </summary>
    [ReadOnly(true)]
    [Category("Datenbankinformationen")]
    public int ID
    {
      get { return Obj.ID; }
    }

    /// <summary>
    /// Zugriff auf den Namen des Kontexts
    /// </summary>
    [Category("Allgemeine Einstellungen")]
    public string Name
    {
      // The name is reached through INameable rather than a member of IContext.
      get { return ((INameable)Obj).Name; }
      set
      {
        ((INameable)Obj).Name = value;
        ((IFlushable)Obj).FlushAndNotify();
      }
    }

    /// <summary>
    /// Zugriff auf die Beschreibung des Kontexts
    /// </summary>
    [Category("Allgemeine Einstellungen")]
    public string Description
    {
      get { return Obj.Description; }
      set
      {
        Obj.Description = value;
        ((IFlushable)Obj).FlushAndNotify();
      }
    }

    /// <summary>
    /// Zugriff auf die hierarchische Anforderung
    /// </summary>
    [Category("Allgemeine Einstellungen")]
    public bool HierarchyRequired
    {
      get { return Obj.HierarchyRequired; }
      set
      {
        Obj.HierarchyRequired = value;
        ((IFlushable)Obj).FlushAndNotify();
      }
    }

    /// <summary>
    /// Zugriff auf die Visualisierungsfarbe
    /// </summary>
    [Category("Allgemeine Einstellungen")]
    public Color Color
    {
      get { return Obj.Color; }
      set
      {
        Obj.Color = value;
        ((IFlushable)Obj).FlushAndNotify();
      }
    }

    /// <summary>
    /// Zugriff auf das referenzierte Modell
    /// </summary>
    [Category("Zusatzinformationen")]
    [ReadOnly(true)]
    public string RefModel
    {
      // Shows only the names of the referenced model and language; these fields cannot be edited
      // here.
      get { return Obj.RefModel.Name; }
    }

    /// <summary>
    /// Zugriff auf die zugeordnete Sprache
    /// </summary>
    [Category("Zusatzinformationen")]
    [ReadOnly(true)]
    public string Language
    {
      get { return Obj.Language.Name; }
    }
  }
}
