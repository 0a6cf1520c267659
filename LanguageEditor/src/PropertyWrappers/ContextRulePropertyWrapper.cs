/*
 * Exposes one context rule to a property grid, grouped into German-named categories. Editable
 * settings write straight to the wrapped rule and flush it at once. The defining context is edited
 * through a drop-down whose entries come from the rule's language, filtered by whether the rule
 * accepts each context. Read-only entries show names of related objects, with an empty string
 * where a definition is absent.
 */
using BaseUI.GUI;
using RemoteObjects.ObjectTree.Language;
using System.Collections.Generic;
using System.ComponentModel;
using BaseGeneric.Utils;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;

namespace LanguageEditor.PropertyWrappers
{
  sealed class ContextRulePropertyWrapper : PropertyWrapper<IContextRule>
  {
    public ContextRulePropertyWrapper(IContextRule ctr) : base(ctr) { }

    // Category = Database information

    [Category("Datenbankinformationen"), ReadOnly(true)]
    public int ID { get { return Obj.ID; } }

    // Category = Allgemeine Einstellungen / General settings    

    [Category("Allgemeine Einstellungen")]
    public string Name
    {
      get { return Obj.Name; }
      // Each setter writes the value and then flushes the rule, so the grid edit is applied
      // immediately.
      set { Obj.Name = value; Obj.FlushAndNotify(); }
    }
    [Category("Allgemeine Einstellungen")]
    public string Description
    {
      get { return Obj.Description; }
      set { Obj.Description = value; Obj.FlushAndNotify(); }
    }

    [Category("Allgemeine Einstellungen")]
    public bool CopySubtree
    {
      get { return Obj.CopySubtree; }
      set { Obj.CopySubtree = value; Obj.FlushAndNotify(); }
    }
    /// <summary>
    /// Supplies the drop-down values for DefiningContext, a choice list rather than free text.
    /// </summary>
    private class ContextConverter : StringConverter
    {
      public override bool GetStandardValuesSupported(ITypeDescriptorContext tdc)
      {
        return true;
      }
      public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext tdc)
      {
        // The grid's instance is expected to be this wrapper, because the converter is attached
        // only to DefiningContext.
        ContextRulePropertyWrapper wrapper = tdc.Instance as ContextRulePropertyWrapper;
        List<string> items = new List<string>();
        // The leading empty entry matches what the getter shows when no defining context is set.
        items.Add("");
        foreach (IContext ctx in wrapper.Obj.Language.Contexts)
        {
          // Only contexts the rule reports as possible are listed, so a language with three
          // contexts may offer fewer than three.
          if (wrapper.Obj.SetDefiningContextPossible(ctx))
            items.Add(ctx.Name);
        }
        return new TypeConverter.StandardValuesCollection(items.ToArray());
      }
      /// <summary>
      /// Returning true restricts input to the listed values.
      /// </summary>
      public override bool GetStandardValuesExclusive(ITypeDescriptorContext tdc)
      {
        return true;
      }
    }
    [Category("Allgemeine Einstellungen"), TypeConverter(typeof(ContextConverter))]
    public string DefiningContext
    {
      // A missing defining context is shown as an empty string.
      get { return Obj.DefiningContext == null ? "" : Obj.DefiningContext.Name; }
      // Unlike the other setters, this one looks up the context by name and hands it to
      // SetDefiningContext, with no direct assignment or flush here.
      set
      {
        // Save changes
        Obj.SetDefiningContext(Obj.Language.FindContext(value));
      }
    }

    // Category = Specific information 

    [Category("Spezifische Informationen"), ReadOnly(true)]
    public string Context { get { return Obj.Context.Name; } }
    [Category("Spezifische Informationen"), ReadOnly(true)]
    public string ObjectTypeDefinition { get { return Obj.ChildObjectTypeDefinition == null ? "" : Obj.ChildObjectTypeDefinition.Name; } }
    [Category("Spezifische Informationen"), ReadOnly(true)]
    public string ParentObjectTypeDefinition { get { return Obj.ParentObjectTypeDefinition == null ? "" : Obj.ParentObjectTypeDefinition.Name; } }
    /// <summary>
    /// A true InstantiationDefinition is shown as "Definition", and false as "Occurrence".
    /// </summary>
    [Category("Spezifische Informationen"), ReadOnly(true)]
    public string Instantiation { get { return Obj.InstantiationDefinition ? "Definition" : "Occurrence"; } }

    // Category = Zusatzinformationen

    [Category("Zusatzinformationen"), ReadOnly(true)]
    public string RefModel { get { return Obj.RefModel.Name; } }
    [Category("Zusatzinformationen"), ReadOnly(true)]
    public string Language { get { return Obj.Language.Name; } }
  }
}
